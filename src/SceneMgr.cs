/*
 * Singleton that owns the menu and play scenes. Awake creates the scenes prefab and attaches
 * PlayScene and MainScene to its named children, showing only the menu. It then loads skin and
 * hole prefabs into static dictionaries and turns off collisions between layers 9 to 15 and the
 * building and boundary layers. GameStart, GameOver and GoBackMenu switch between the two scenes,
 * set shadow distance and effects, and pass the CommonData skin and map level into PlayScene.
 */
using System.Collections.Generic;
using UnityEngine;
using XXEngine;
using XXEngine.Scene;
using UnityEngine.SceneManagement;

namespace MiniGames.DDHole
{
    public class SceneMgr : UnitySingleton<SceneMgr>
    {
        public PlayScene PlayScene;
        public MainScene MainScene;
        public bool IsCanMove;
        public string RoleName = "玩家";
        public int GameMode = 1;

        public static Dictionary<string, GameObject> HolePrefabs = new Dictionary<string, GameObject>();
        public static Dictionary<int, GameObject> SkinPrefabs = new Dictionary<int, GameObject>();
        public static List<GameObject> PropPrefabs = new List<GameObject>();
        protected override void Awake()
        {
            base.Awake();
            UnityExtend.CreateLocalChildByPrefab(gameObject, SResources.Load<GameObject>("Prefabs/GameScenes"));

            PlayScene = UnityExtend.GetChildByName(gameObject, "PlayScene").AddComponent<PlayScene>();
            MainScene = UnityExtend.GetChildByName(gameObject, "MainScene").AddComponent<MainScene>();

            PlayScene.gameObject.SetActive(false);
            MainScene.gameObject.SetActive(true);

            // Prefabs load after the scenes are attached; MainScene reads them only later, when
            // Init or ChangeSkin calls LoadAnimal.
            LoadScenePrefabRes();
            SetPhysic();

        }

        public SceneMgr Init(int id)
        {
            MainScene.Init(id);
            // Shadows reach 12 units on the menu and 40 in play; GoBackMenu sets 12 again.
            QualitySettings.shadowDistance = 12;
            return this;
        }

        public void GameStart()
        {
            Log.Warning("开始游戏...");
            IsCanMove = false;
            CommonData.IsGameOver = false;
            PlayScene.gameObject.SetActive(true);
            MainScene.gameObject.SetActive(false);
            MainScene.TxObj.SetActive(false);
            QualitySettings.shadowDistance = 40;
            CommonData.GameStart = true;
            // PlayScene turns the map level into a theme and level name and loads the player with
            // this skin id.
            PlayScene.GameStart(CommonData.CurUseSkinId, CommonData.CurMapLevel);
        }

        public void GameOver(bool isWin)
        {
            Log.Warning("游戏结束..." + isWin);
            CommonData.IsGameOver = true;
            CommonData.GameStart = false;
            PlayScene.FollowCamera.ResetParent();
            if (isWin)
            {
                // The win effect stays on the camera until GoBackMenu switches it off.
                PlayScene.FollowCamera.TxObj.SetActive(true);
            }
        }

        public void GoBackMenu()
        {
            SceneManager.LoadScene("main");
            PlayScene.Clear();
            PlayScene.gameObject.SetActive(false);
            MainScene.gameObject.SetActive(true);
            QualitySettings.shadowDistance = 12;
            PlayScene.FollowCamera.TxObj.SetActive(false);
        }

        public void GameContinue(int[] arr)
        {
            PlayScene.Clear();
        }

        public void ChangeSkin(int id)
        {
            MainScene.ChangeSkin(id);
        }

        public int GetBuildingSum()
        {
            return PlayScene.Buildings.Count;
        }

        private void LoadScenePrefabRes()
        {
            // Skin ids 1 to 28 map to skin_1 to skin_28. The dictionaries are static and keep
            // their entries across instances, and Dictionary.Add throws on a key that is already
            // present.
            for (int i = 1; i < 29; i++)
            {
                GameObject obj = SResources.Load<GameObject>("Prefabs/Skins/skin_" + i);
                SkinPrefabs.Add(i, obj);
            }
            for (int i = 101; i < 7; i++)
            {
                GameObject obj = SResources.Load<GameObject>("Prefabs/Skins/skin_" + i);
                SkinPrefabs.Add(i, obj);
            }
            for (int i = 1; i < 9; i++)
            {
                // Holes are keyed by the names hole_1 to hole_8, and LoadAnimal and LoadPlayers
                // look them up by the hole value from the skin config.
                GameObject obj = SResources.Load<GameObject>("Prefabs/Holes/hole_" + i);
                HolePrefabs.Add("hole_" + i, obj);
            }

        }

        private void SetPhysic()
        {
            // Layers 9 to 15 no longer collide with the building or boundary layer, so objects on
            // those layers pass through them.
            for (int i = 9; i < 16; i++)
            {
                Physics.IgnoreLayerCollision(i, (int)Layer.Building);
                Physics.IgnoreLayerCollision(i, (int)Layer.Boundary);

            }

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
