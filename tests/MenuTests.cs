/*
 * Checks the menu side of SceneMgr: what its Awake sets up, how Init and ChangeSkin put the
 * preview hole with its skin on the stage, and how Update turns the stage. All tests read the one
 * SceneMgr.Instance, so the current animal, preview object and stage angle left by one test carry
 * into the next.
 */
using UnityEngine;
using XXEngine;
using Xunit;

// SceneMgr is a singleton with static prefab caches, so the tests share it one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiniGames.DDHole
{
    public class MenuTests
    {
        /// <summary>
        /// Instance returns the object whose Awake stored itself, so every test instance gets the
        /// same SceneMgr and its Awake runs once.
        /// </summary>
        private readonly SceneMgr _mgr = SceneMgr.Instance;

        [Fact]
        public void AwakeShowsMenuCachesPrefabsAndFreesHoleLayers()
        {
            Assert.Equal("PlayScene", _mgr.PlayScene.name);
            Assert.True(_mgr.MainScene.gameObject.activeSelf);
            Assert.False(_mgr.PlayScene.gameObject.activeSelf);
            // The expected counts are those of the skin and hole prefabs SceneMgr caches from the
            // resources beside the test binary.
            Assert.Equal(28, SceneMgr.SkinPrefabs.Count);
            Assert.Equal(8, SceneMgr.HolePrefabs.Count);
            // Layers 9 to 15 must each ignore both the building and the boundary layer; Physics
            // stores both orders of a pair, so checking one order is enough.
            for (int layer = 9; layer < 16; layer++)
            {
                Assert.True(Physics.GetIgnoreLayerCollision(layer, (int)Layer.Building));
                Assert.True(Physics.GetIgnoreLayerCollision(layer, (int)Layer.Boundary));
            }
        }

        [Fact]
        public void InitBuildsConfiguredHoleWithSkinOnStage()
        {
            _mgr.Init(20);
            GameObject hole = _mgr.MainScene.AnimObj;
            Assert.Equal(ConfigMgr.SkinConfig["20"]["hole"], hole.name);
            Assert.Same(_mgr.MainScene.StageObj.transform, hole.transform.parent);
            GameObject skin = UnityExtend.GetChildByName(hole, "skin_20");
            Assert.False(UnityExtend.GetChildByName(skin, "CurExpImage").activeSelf);
            // The menu's shadow distance is 12, against the 40 a round uses.
            Assert.Equal(12, QualitySettings.shadowDistance);
        }

        [Theory]
        [InlineData(5, true)]
        [InlineData(1, false)]
        public void ChangeSkinReplacesPreviewAndReplaysEffectOnlyAboveMaxSkin(int id, bool effectShown)
        {
            // With max skin 1, id 5 is above it and id 1 is not, which decides whether the effect
            // is replayed.
            CommonData.CurMaxSkinId = 1;
            _mgr.ChangeSkin(2);
            GameObject old = _mgr.MainScene.AnimObj;
            // The first ChangeSkin moves the preview off id so the second really replaces it, and
            // hiding the effect lets the assert see only the second call's effect.
            _mgr.MainScene.TxObj.SetActive(false);
            _mgr.ChangeSkin(id);
            // Destroy here only detaches the object, so a null parent shows the old preview was
            // destroyed.
            Assert.Null(old.transform.parent);
            Assert.Same(_mgr.MainScene.StageObj.transform, _mgr.MainScene.AnimObj.transform.parent);
            Assert.Equal(id, CommonData.CurAnimalId);
            Assert.Equal(effectShown, _mgr.MainScene.TxObj.activeSelf);
        }

        [Fact]
        public void UpdateTurnsStageHalfADegreeAFrame()
        {
            Transform stage = _mgr.MainScene.StageObj.transform;
            float before = stage.localEulerAngles.y;
            _mgr.MainScene.gameObject.SendMessage("Update");
            _mgr.MainScene.gameObject.SendMessage("Update");
            // Two calls at half a degree each lower y by 1; the precision of 3 decimals allows
            // float rounding.
            Assert.Equal(before - 1, stage.localEulerAngles.y, 3);
        }
    }
}
