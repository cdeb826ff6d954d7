/*
 * Builds minimal Unity scenes for the WinansGun shooting gallery and the WinansPieces board, sets
 * story variables, advances time with Run, then asserts on the resulting sprites, animators and
 * transforms. BuildGallery fills the shared targets and rays fields, so each gallery test calls it
 * before anything else.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class WinansTests : SceneTest
    {
        WinansGunController[] targets;
        WgRayController rays;

        /// <summary>
        /// WinansGunActivator over the gallery: the twelve targets wg_1..wg_12 (each with its hit
        /// marker as child 0) and the three cannons.
        /// </summary>
        void BuildGallery()
        {
            var gallery = Minigame<WinansGunActivator>("WinansGun", "Gallery");
            targets = new WinansGunController[12];
            for (int n = 1; n <= 12; n++)
            {
                var target = Make($"wg_{n}", gallery);
                Add<SpriteRenderer>(target);
                Add<SpriteRenderer>(Make("hit", target)).enabled = false;
                // Targets are stored at n - 1, so wg_3 is targets[2]; the Sprite helper reads
                // through the same offset.
                var controller = targets[n - 1] = Add<WinansGunController>(target);
                (controller.OwlMan, controller.RabbitMan) = (new Sprite("OwlMan"), new Sprite("RabbitMan"));
            }
            rays = Add<WgRayController>(Make("Rays", gallery));
            // Each cannon gets both a renderer and an Animator because the shot test checks the
            // sprite and whether the animator is enabled.
            GameObject Cannon(string name) { var go = Make(name, gallery); Add<SpriteRenderer>(go); Add<Animator>(go); return go; }
            (rays.izquierdo, rays.centro, rays.derecho) = (Cannon("Izq"), Cannon("Centro"), Cannon("Der"));
            (rays.spr_izq, rays.spr_centro, rays.spr_der) = (new Sprite("izq"), new Sprite("centro"), new Sprite("der"));
            TurnOn(gallery, "winansGunPuzzleOn");
        }

        SpriteRenderer Sprite(int n) => targets[n - 1].GetComponent<SpriteRenderer>();

        [Fact]
        public void AShotBlinksTheTargetUntilTheStoryClearsIt()
        {
            BuildGallery();
            SetVar("wg_3", "OwlMan");
            SetVar("wg_currentCannon", "Der");
            // This first tick lets the controllers read the variables set above; before any shot,
            // only the right cannon is expected to show its sprite.
            Run(0.1f);
            Assert.Equal("OwlMan", Sprite(3).sprite.name);
            Assert.Null(rays.izquierdo.GetComponent<SpriteRenderer>().sprite);
            Assert.Null(rays.centro.GetComponent<SpriteRenderer>().sprite);
            Assert.Equal("der", rays.derecho.GetComponent<SpriteRenderer>().sprite.name);

            SetVar("wg_isShooting", "True");
            SetVar("wg_currentTarget", "wg_3");
            Play("@shootBullet");
            // About 0.2 seconds into the shot, the target's sprite is expected to be blanked and
            // its hit marker shown.
            Run(0.2f);
            Assert.True(rays.derecho.GetComponent<Animator>().enabled);
            Assert.False(rays.izquierdo.GetComponent<Animator>().enabled);
            Assert.True(targets[2].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Assert.Null(Sprite(3).sprite);
            // At about 0.35 seconds the sprite is back. The marker stays on because wg_3 still
            // holds OwlMan.
            Run(0.15f);
            Assert.Equal("OwlMan", Sprite(3).sprite.name);
            // Only clearing the story variable ends the hit: afterwards both the marker and the
            // sprite are expected to be off.
            SetVar("wg_3", "null");
            Run(0.5f);
            Assert.False(targets[2].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Assert.Null(Sprite(3).sprite);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AShotOutsideTheGalleryIsIgnored()
        {
            BuildGallery();
            // wg_13 is built without the gallery as its parent and without OwlMan or RabbitMan
            // sprites, so a shot at it should change nothing.
            var outside = Make("wg_13");
            Add<SpriteRenderer>(outside).sprite = new Sprite("RabbitMan");
            Add<SpriteRenderer>(Make("hit", outside)).enabled = false;
            Add<WinansGunController>(outside);
            Run(0.1f);
            SetVar("wg_currentTarget", "wg_13");
            Play("@shootBullet");
            Run(0.3f);
            Assert.False(outside.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Assert.Equal("RabbitMan", outside.GetComponent<SpriteRenderer>().sprite.name);
        }

        [Fact]
        public void PiecesTurnAndTheStrokeFollowsTheCurrentPiece()
        {
            var board = Make("WinansPieces");
            Add<WinansPieceController>(Make("Piece_3", board));
            var stroke = Make("Stroke", board);
            Add<WinansPieceController>(stroke);
            SetVar("winansPiecePuzzleOn", "True");
            SetVar("w_piece_3", "3");
            SetVar("currentPiece", "5");
            Run(0.1f);
            // w_piece_3 = 3 is expected to read back as a z rotation of -180 degrees on Piece_3.
            Assert.Equal(-180f, board.transform.GetChild(0).eulerAngles.z);
            // With currentPiece set to 5, the stroke is expected to move to y = 0.42.
            Assert.Equal(new Vector3(0f, .42f, 0), stroke.transform.position);
            Assert.Empty(Host.Errors);
        }
    }
}
