/*
 * Runs the menu stage display. Awake finds the stage child and creates a hidden effect object,
 * Update spins the stage, and Init and ChangeSkin place the chosen skin on it. LoadAnimal reads
 * the hole name from the skin config and puts that hole prefab under the stage with the skin
 * prefab inside it. It returns the hole, so AnimObj holds both and one Destroy removes them
 * together. The ids used must already be present in SceneMgr.HolePrefabs and SceneMgr.SkinPrefabs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using XXEngine;
using XXEngine.Component;

namespace MiniGames.DDHole
{
    public class MainScene : MonoBehaviour
    {
        public GameObject StageObj;
        public GameObject AnimObj;
        public GameObject TxObj;

        private void Awake()
        {
            StageObj = UnityExtend.GetChildByName(gameObject, "Obj_Stage");
            TxObj = UnityExtend.CreateLocalChildByPrefab(gameObject, SResources.Load<GameObject>("Prefabs/TX/TX_Combine"));
            TxObj.transform.localEulerAngles = new Vector3(-90, 0, 0);
            TxObj.SetActive(false);
        }

        private void Update()
        {
            // Turns the stage by half a degree about Y each frame, so the speed follows the frame
            // rate: 60 frames per second gives 30 degrees per second.
            StageObj.transform.localEulerAngles += new Vector3(0, -0.5f, 0);
        }

        public void Init(int animId)
        {

            AnimObj = LoadAnimal(animId);
            SceneManager.LoadScene("main");
        }

        public void ChangeSkin(int id)
        {
            if (AnimObj != null)
            {
                Destroy(AnimObj);
            }
            AnimObj = LoadAnimal(id);
            CommonData.CurAnimalId = id;
            // The effect plays only when the new id is above CommonData.CurMaxSkinId; lower or
            // equal ids swap the model silently.
            if (id > CommonData.CurMaxSkinId)
            {
                TxObj.SetActive(false);
                // Switching it off and then on re-enables it even when it is already active, so
                // anything started on enable runs again for each such change.
                TxObj.SetActive(true);
            }
        }

        public void SetActive()
        {

        }

        private GameObject LoadAnimal(int id)
        {
            string holeName = ConfigMgr.SkinConfig[id.ToString()]["hole"];

            GameObject holeObj = UnityExtend.CreateLocalChildByPrefab(StageObj, SceneMgr.HolePrefabs[holeName]);
            // The hole sits 0.1 above the stage and the skin 0.01 above the hole, so the models
            // rest just over the surface they are placed on.
            holeObj.transform.localPosition = new Vector3(0, 0.1f, 0);

            GameObject animalObj = UnityExtend.CreateLocalChildByPrefab(holeObj, SceneMgr.SkinPrefabs[id]);

            animalObj.transform.localPosition = new Vector3(0, 0.01f, 0);
            UnityExtend.GetChildByName(animalObj, "CurExpImage").SetActive(false);
            return holeObj;
        }
    }
}
