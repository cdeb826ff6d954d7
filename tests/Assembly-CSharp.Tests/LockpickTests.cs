/*
 * Moves the lockpick hands with the bk_ganzuaIzq and bk_ganzuaDer variables. When both picks match
 * the bk_izqOpen and bk_derOpen values, the lock sprite blinks.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class LockpickTests : SceneTest
    {
        /// <summary>LockpickOn over the lockpick: two hands and the lock.</summary>
        [Fact]
        public void ThePicksMoveTheHandsAndOpeningBlinksTheLock()
        {
            var game = Minigame<LockpickOn>("Lockpick", "LockpickAssets");
            var lockpick = Add<LockpickController>(game);
            lockpick.ManoIzquierda = Make("ManoIzquierda", game);
            lockpick.ManoDerecha = Make("ManoDerecha", game);
            lockpick.Cerradura = Make("Cerradura", game);
            var lockSprite = Add<SpriteRenderer>(lockpick.Cerradura);
            lockpick.Lock = new Sprite("lock");
            // Only left positions 1 and 3 and right positions 1 and 2 are set, because these are
            // the only ones the picks reach here.
            lockpick.izquierda1 = new Vector3(-1, 1, 0);
            lockpick.izquierda3 = new Vector3(-1, 3, 0);
            lockpick.derecha1 = new Vector3(1, 1, 0);
            lockpick.derecha2 = new Vector3(1, 2, 0);
            TurnOn(game, "lockpickOn");
            // The open values are 3 on the left and 2 on the right, and the picks reach them at
            // the second step.
            SetVar("bk_izqOpen", "3");
            SetVar("bk_derOpen", "2");
            SetVar("bk_ganzuaIzq", "1");
            SetVar("bk_ganzuaDer", "1");
            Run(0.1f);
            Assert.Equal(lockpick.izquierda1, lockpick.ManoIzquierda.transform.position);
            Assert.Equal(lockpick.derecha1, lockpick.ManoDerecha.transform.position);
            // With both picks at 1, the hands sit at their first positions and the lock shows
            // nothing.
            Assert.Null(lockSprite.sprite);

            SetVar("bk_ganzuaIzq", "3");
            SetVar("bk_ganzuaDer", "2");
            Run(0.1f);
            Assert.Equal(lockpick.izquierda3, lockpick.ManoIzquierda.transform.position);
            Assert.Equal(lockpick.derecha2, lockpick.ManoDerecha.transform.position);
            // With both picks on their open values, the lock sprite appears at once. It goes empty
            // after 0.2 seconds, shows again after another 0.2 seconds, and is empty again a
            // second later.
            Assert.Equal("lock", lockSprite.sprite.name);
            Run(0.2f);
            Assert.Null(lockSprite.sprite);
            Run(0.2f);
            Assert.Equal("lock", lockSprite.sprite.name);
            Run(1f);
            Assert.Null(lockSprite.sprite);
            Assert.Empty(Host.Errors);
        }
    }
}
