/*
 * Builds and tears down a match. GameStart marks the game as started, loads the level prefab named
 * from the map level and stores half the boundary's X scale. It then adds a BaseBuilding to each
 * box-collided object under the building root and spawns the player hole near the centre. Clear
 * empties the building list, resets the camera, destroys the map and clears the player pool, so
 * another GameStart can follow. FollowCamera, LimitDistance, LockList and the prop list are static
 * and shared by all instances; FollowCamera is set in Awake and LimitDistance on each GameStart.
 */
using System.Collections.Generic;
using UnityEngine;
using XXEngine;
using XXEngine.Component;
using XXEngine.UI;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;

namespace MiniGames.DDHole
{
    public enum PropType
    {
        Food,
        Card,
    }
    public class PlayScene : MonoBehaviour
    {
        private List<string> robotNameList = new List<string>();

        public static float LimitDistance = 0;
        private readonly float limitSpawnerDis = 21;

        public List<BaseBuilding> Buildings = new List<BaseBuilding>();

        public GameObject PropsObj;

        public Transform TrPlayer;

        public static FollowCamera FollowCamera;

        private List<Vector3> _roleSpawnPositions;
        private static List<Prop> _props = new List<Prop>();

        public int RobotCount = 0;

        private DateTime _curTime;
        private float _reduceSize = 0;

        public FoodSpawner FoodSpawner;
        public CardSpawner CardSpawner;

        public static List<Transform> LockList;

        public GameObject MapObj;
        public GameObject LevelObj;

        private void Awake()
        {
            FollowCamera = UnityExtend.GetChildByName(gameObject, "FollowCamera").AddComponent<FollowCamera>();
        }
        private void Update()
        {
        }

        public void GameStart(int skinId, int mapLevel)
        {
            CommonData.GameStart = true;
            SceneManager.LoadScene("game");
            int count = 6;

            // Map levels cycle through six themes: the remainder picks the theme and the quotient
            // picks its level. Map level 14 gives remainder 2 (christmas) and quotient 2, so it
            // loads christmas_3.
            int lev = mapLevel / count;
            string levelName = string.Empty;
            switch (mapLevel%count)
            {
                case 0:
                    //egypt
                    if (lev > 10)
                    {
                        lev = 10;
                    }
                    // Egypt counts from zero and caps at 10, giving egypt_0 to egypt_10. The other
                    // themes add one and cap at 9, giving names 1 to 10.
                    levelName = "egypt_" + lev;
                    break;
                case 1:
                    //island
                    if (lev > 9)
                    {
                        lev = 9;
                    }
                    levelName = "island_" + (lev + 1);
                    break;
                case 2:
                    //christmas
                    if (lev > 9)
                    {
                        lev = 9;
                    }
                    levelName = "christmas_" + (lev + 1);
                    break;
                case 3:
                    //candyworld
                    if (lev > 9)
                    {
                        lev = 9;
                    }
                    levelName = "candyworld_" + (lev + 1);
                    break;
                case 5:
                    //chang an
                    if (lev > 9)
                    {
                        lev = 9;
                    }
                    levelName = "changan_" + (lev + 1);
                    break;
                case 4:
                    //city
                    if (lev > 9)
                    {
                        lev = 9;
                    }
                    levelName = "city_" + (lev + 1);
                    break;
            }

            Log.Warning("Map level: " + levelName); 
            MapObj = UnityExtend.CreateLocalChildByPrefab(gameObject, SResources.Load<GameObject>($"Prefabs/Levels/{levelName}"));
            LevelObj = UnityExtend.GetChildByName(MapObj, "Tr_Building");
            // Half the boundary object's X scale is stored in the static LimitDistance, so a scale
            // of 60 gives 30.
            LimitDistance = UnityExtend.GetChildByName(MapObj, "Tr_Boundary").transform.localScale.x / 2;
            LoadBuildings();
            LoadPlayers(skinId);
            
        }
        
        private void LoadPlayers(int skinId)
        {
            string holeName = ConfigMgr.SkinConfig[skinId.ToString()]["hole"];
            // The pool result is cast with as, so any other type becomes null and the naming,
            // camera and placement steps are all skipped.
            Player player = PlayerPool.LoadPlayer(transform.GetChild(0), SceneMgr.HolePrefabs[holeName], SceneMgr.SkinPrefabs[skinId], false) as Player;
            if (player != null)
            {
                player.gameObject.name = "Player";
                FollowCamera.SetParent(player.transform);
                player.SetLayer((int)Layer.Player);
                // Random.Range with int arguments excludes the maximum, so the start X and Z are
                // whole numbers from -5 to 4.
                player.transform.position = new Vector3(UnityEngine.Random.Range(-5, 5), 0, UnityEngine.Random.Range(-5, 5));
            }
        }

        private void LoadBuildings()
        {

            // GetComponentsInChildren also returns LevelObj's own transform and skips inactive
            // children by default. Every returned transform with a BoxCollider gets a new
            // BaseBuilding and is added to Buildings.
            Transform[] transforms = LevelObj.GetComponentsInChildren<Transform>();
            foreach (var transform in transforms)
            {
                var collider = transform.GetComponent<BoxCollider>();
                if (collider == null)
                {
                    continue;
                }

                BaseBuilding building = collider.gameObject.AddComponent<BaseBuilding>();
                Buildings.Add(building);
            }
        }

        public void Clear()
        {
            // Emptying the list first makes GetBuildingSum report zero once the map is cleared.
            Buildings.Clear();
            FollowCamera.DefaultSetting();
            Destroy(MapObj);
            Destroy(LevelObj);
            PlayerPool.Clear();
        }

        protected List<Vector3> InitPoints(float dis, float jiangeDis)
        {
            List<Vector3> returnPoints = new List<Vector3>();
            // Makes a square grid spaced jiangeDis apart between -dis and dis, leaving out the
            // outer rows. For dis 10 and jiangeDis 5, maxl is 4 and indices 1 and 2 give -5 and 0
            // on each axis, so four points.
            int maxl = (int)(dis * 2 / jiangeDis);
            for (int x = 1; x < maxl - 1; x++)
            {
                for (int z = 1; z < maxl - 1; z++)
                {
                    Vector3 pos = new Vector3(x * jiangeDis - dis, 0f, z * jiangeDis - dis);
                    returnPoints.Add(pos);
                }
            }
            return returnPoints;
        }

        private Vector3 GetRoleRandomPosition()
        {
            // The chosen point is removed so it is not handed out again; List.Remove drops the
            // first equal entry. An empty list makes the index lookup throw.
            Vector3 point = _roleSpawnPositions[UnityEngine.Random.Range(0, _roleSpawnPositions.Count)];
            _roleSpawnPositions.Remove(point);
            return point;
        }

        private void OnDestroy()
        {
        }
    }
}
