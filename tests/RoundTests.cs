/*
 * Plays rounds through SceneMgr. GameStart builds the level, the player's hole and the followed
 * camera; trigger messages claim or release buildings; GameOver, GoBackMenu and GameContinue end
 * or clear the round. Each test starts with StartRound, which sets skin 20 and the map level in
 * CommonData before GameStart. xUnit disposes the class after every test, so GoBackMenu puts the
 * shared SceneMgr back in menu state before the next test. Trigger contacts are sent by
 * SendMessage with a building's Collider, as Unity would pass it.
 */
using System;
using UnityEngine;
using XXEngine;
using Xunit;

namespace MiniGames.DDHole
{
    public class RoundTests : IDisposable
    {
        private readonly SceneMgr _mgr = SceneMgr.Instance;

        public void Dispose()
        {
            _mgr.GoBackMenu();
        }

        /// <summary>
        /// Returns the first object named Player found depth first under the play scene, or null if
        /// GameStart made none.
        /// </summary>
        private GameObject StartRound(int mapLevel)
        {
            CommonData.CurUseSkinId = 20;
            CommonData.CurMapLevel = mapLevel;
            _mgr.GameStart();
            return UnityExtend.GetChildByName(_mgr.PlayScene.gameObject, "Player");
        }

        private static void Touch(GameObject trigger, string message, BaseBuilding building)
        {
            // GetComponent gives null for a building without a Collider, and that null is what the
            // trigger then receives.
            trigger.SendMessage(message, building.GetComponent<Collider>());
        }

        [Fact]
        public void GameStartLoadsLevelWrapsEachBoxAndPlacesFollowedPlayer()
        {
            GameObject player = StartRound(13);
            Assert.Equal(30, PlayScene.LimitDistance);
            // Each BoxCollider under the level should become one building, so the building count
            // must equal the collider count.
            Assert.Equal(_mgr.PlayScene.LevelObj.GetComponentsInChildren<BoxCollider>().Length, _mgr.GetBuildingSum());
            // Roles sit under the play scene's first child, the container GoBackMenu and
            // GameContinue must leave empty.
            Assert.Same(_mgr.PlayScene.transform.GetChild(0), player.transform.parent);
            Assert.NotNull(UnityExtend.GetChildByName(player, "skin_20"));
            Assert.Equal((int)Layer.Player, player.layer);
            Assert.Same(player.transform, PlayScene.FollowCamera.transform.parent);
            Assert.InRange(player.transform.position.x, -5, 4);
            Assert.True(_mgr.PlayScene.gameObject.activeSelf);
            Assert.False(_mgr.MainScene.gameObject.activeSelf);
            Assert.False(_mgr.MainScene.TxObj.activeSelf);
            // A round's shadow distance is 40, against the menu's 12.
            Assert.Equal(40, QualitySettings.shadowDistance);
        }

        /// <summary>
        /// Each case pairs a map level with the expected level object name; 66 and 70 both give a
        /// stage of 10.
        /// </summary>
        [Theory]
        [InlineData(0, "egypt_0")]
        [InlineData(66, "egypt_10")]
        [InlineData(13, "island_3")]
        [InlineData(2, "christmas_1")]
        [InlineData(9, "candyworld_2")]
        [InlineData(70, "city_10")]
        [InlineData(5, "changan_1")]
        public void GameStartPicksLevelByThemeAndCappedStage(int mapLevel, string levelName)
        {
            StartRound(mapLevel);
            Assert.Equal(levelName, _mgr.PlayScene.MapObj.name);
        }

        [Fact]
        public void TriggerStayClaimsBuildingsNoLargerThanHoleAndHigherLevelTakesOver()
        {
            GameObject player = StartRound(0);
            GameObject trigger = UnityExtend.GetChildByName(player, "Trigger");
            // The test depends on the level 0 building order: the first must fit the starting hole
            // and the second must not.
            BaseBuilding fitting = _mgr.PlayScene.Buildings[0];
            BaseBuilding tooBig = _mgr.PlayScene.Buildings[1];
            Touch(trigger, "OnTriggerStay", fitting);
            Touch(trigger, "OnTriggerStay", tooBig);
            Assert.True(fitting.IsCouldEated);
            Assert.Same(player.GetComponent<Player>(), fitting.Hole);
            Assert.Equal(player.layer, fitting.gameObject.layer);
            Assert.False(tooBig.IsCouldEated);

            // The rival is loaded under the same parent as the player; LoadPlayer always adds a
            // Player component, so the rival is a Player too.
            BaseRole rival = PlayerPool.LoadPlayer(player.transform.parent, SceneMgr.HolePrefabs["hole_2"], SceneMgr.SkinPrefabs[2], false);
            rival.Level = 2;
            // Level 2 outranks the player's default level 1, and layer 10 differs from the
            // player's 9, so the building's layer shows which hole holds it.
            rival.gameObject.layer = 10;
            Touch(UnityExtend.GetChildByName(rival.gameObject, "Trigger"), "OnTriggerStay", fitting);
            // The player touches again after the rival, so the claim must stay with the higher
            // level rather than the latest contact.
            Touch(trigger, "OnTriggerStay", fitting);
            Assert.Same(rival, fitting.Hole);
            Assert.Equal(10, fitting.gameObject.layer);
        }

        [Fact]
        public void TriggerExitReleasesClaimedBuildingAndLeavesUnclaimedAlone()
        {
            GameObject trigger = UnityExtend.GetChildByName(StartRound(0), "Trigger");
            BaseBuilding claimed = _mgr.PlayScene.Buildings[0];
            BaseBuilding unclaimed = _mgr.PlayScene.Buildings[1];
            Touch(trigger, "OnTriggerStay", claimed);
            // Marked eatable by hand without a claiming hole, so only an exit that checks the
            // claim leaves it untouched.
            unclaimed.IsCouldEated = true;
            Touch(trigger, "OnTriggerExit", claimed);
            Touch(trigger, "OnTriggerExit", unclaimed);
            Assert.False(claimed.IsCouldEated);
            Assert.True(unclaimed.IsCouldEated);
            // A released building can be claimed again by a later stay.
            Touch(trigger, "OnTriggerStay", claimed);
            Assert.True(claimed.IsCouldEated);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GameOverStopsFollowingWhereItIsAndShowsWinEffectOnlyOnWin(bool isWin)
        {
            GameObject player = StartRound(0);
            _mgr.GameOver(isWin);
            Assert.True(CommonData.IsGameOver);
            Assert.False(CommonData.GameStart);
            Assert.Same(_mgr.PlayScene.transform, PlayScene.FollowCamera.transform.parent);
            // After GameOver the camera hangs under the play scene but keeps the world position it
            // had while following.
            Assert.Equal(player.transform.position, PlayScene.FollowCamera.transform.position);
            Assert.Equal(isWin, PlayScene.FollowCamera.TxObj.activeSelf);
        }

        [Fact]
        public void GoBackMenuClearsRoundAndShowsMenu()
        {
            StartRound(0);
            GameObject map = _mgr.PlayScene.MapObj;
            // The effect is switched on by hand so the test shows that GoBackMenu hides it.
            PlayScene.FollowCamera.TxObj.SetActive(true);
            _mgr.GoBackMenu();
            Assert.Equal(0, _mgr.GetBuildingSum());
            Assert.Same(_mgr.PlayScene.transform, PlayScene.FollowCamera.transform.parent);
            // Destroy here only detaches, so the map's null parent shows it was destroyed.
            Assert.Null(map.transform.parent);
            Assert.Equal(0, _mgr.PlayScene.transform.GetChild(0).childCount);
            Assert.True(_mgr.MainScene.gameObject.activeSelf);
            Assert.False(_mgr.PlayScene.gameObject.activeSelf);
            Assert.Equal(12, QualitySettings.shadowDistance);
            Assert.False(PlayScene.FollowCamera.TxObj.activeSelf);
        }

        [Fact]
        public void GameContinueClearsRound()
        {
            StartRound(0);
            // An empty array is passed; only the clearing of buildings and roles is checked.
            _mgr.GameContinue(new int[0]);
            Assert.Equal(0, _mgr.GetBuildingSum());
            Assert.Equal(0, _mgr.PlayScene.transform.GetChild(0).childCount);
        }
    }
}
