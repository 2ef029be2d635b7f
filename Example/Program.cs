/*
 * Drives one pass from menu to round and back by hand, printing state after each step. It builds
 * the SceneMgr singleton and previews the animal CommonData holds. It then changes the skin and
 * calls Update on the menu three times. It sets the skin and map level in CommonData and starts a
 * round. Next it sends OnTriggerStay from the player's Trigger for every building, ends the round
 * as a win and returns to the menu. Each printout shows the objects a maintainer would check:
 * preview hole and stage, map, camera parent, eatable buildings and win effect.
 */
using System;
using System.Linq;
using UnityEngine;
using XXEngine;

namespace MiniGames.DDHole
{
    /// <summary>
    /// Plays the engine's part for one pass and prints each step. Arguments: skinId mapLevel.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // A missing argument throws IndexOutOfRangeException and a non-numeric one
            // FormatException before anything is built.
            int skinId = int.Parse(args[0]);
            // Init gets the animal id already in CommonData, not the parsed skin id; the argument
            // only takes effect through ChangeSkin below.
            SceneMgr mgr = SceneMgr.Instance.Init(CommonData.CurAnimalId);
            MainScene menu = mgr.MainScene;
            Preview(menu, "Init");
            mgr.ChangeSkin(skinId);
            Preview(menu, "ChangeSkin");
            for (int frame = 0; frame < 3; frame++)
            {
                // Each call invokes Update on every component of the menu object that has one, so
                // three calls stand for three frames.
                menu.gameObject.SendMessage("Update");
            }
            Console.WriteLine($"3 frames: stage angle {menu.StageObj.transform.localEulerAngles.y}");

            // GameStart takes no arguments, so skin and map level are put in CommonData first.
            CommonData.CurUseSkinId = skinId;
            CommonData.CurMapLevel = int.Parse(args[1]);
            mgr.GameStart();
            // At this point the follow camera hangs under the player's hole, so its parent is the
            // hole; GetChild(1) below throws if the hole has fewer than two children.
            Transform player = PlayScene.FollowCamera.transform.parent;
            Console.WriteLine($"GameStart: {mgr.PlayScene.MapObj.name}, LimitDistance {PlayScene.LimitDistance}, GetBuildingSum {mgr.GetBuildingSum()}, " +
                $"camera under {player.name} ({player.GetChild(1).name}, layer {player.gameObject.layer}), menu shown {menu.gameObject.activeSelf}");
            // GetChildByName searches depth first and gives null if no Trigger exists, which would
            // make the SendMessage calls below throw.
            GameObject trigger = UnityExtend.GetChildByName(player.gameObject, "Trigger");
            foreach (BaseBuilding building in mgr.PlayScene.Buildings)
            {
                // The building's Collider goes as the message argument, in the place of the other
                // collider Unity passes to OnTriggerStay.
                trigger.SendMessage("OnTriggerStay", building.GetComponent<Collider>());
            }
            Console.WriteLine("OnTriggerStay: " + string.Join(", ", mgr.PlayScene.Buildings.Select(b => $"size {b.EateSize} eatable {b.IsCouldEated}")));

            mgr.GameOver(true);
            Console.WriteLine($"GameOver(true): camera under {PlayScene.FollowCamera.transform.parent.name}, win effect {PlayScene.FollowCamera.TxObj.activeSelf}");
            mgr.GoBackMenu();
            Console.WriteLine($"GoBackMenu: GetBuildingSum {mgr.GetBuildingSum()}, roles {mgr.PlayScene.transform.GetChild(0).childCount}, " +
                $"menu shown {menu.gameObject.activeSelf}, win effect {PlayScene.FollowCamera.TxObj.activeSelf}");
        }

        /// <summary>
        /// Prints the hole's name, its second child's name, the stage's child count and whether
        /// that child's first child and the menu effect are active.
        /// </summary>
        private static void Preview(MainScene menu, string step)
        {
            Transform hole = menu.AnimObj.transform;
            Console.WriteLine($"{step}({CommonData.CurAnimalId}): {hole.name} with {hole.GetChild(1).name} on a stage of {menu.StageObj.transform.childCount}, " +
                $"CurExpImage shown {hole.GetChild(1).GetChild(0).gameObject.activeSelf}, effect {menu.TxObj.activeSelf}");
        }
    }
}
