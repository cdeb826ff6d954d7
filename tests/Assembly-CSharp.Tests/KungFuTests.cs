/*
 * Runs the kung fu minigame with one enemy walking in from each side and sends pina and patada
 * moves through @kungfuCommand. RunUntil steps frames until a condition holds, so tests can wait
 * for an enemy to become attackable or to start its attack. Assertions then read the animators'
 * triggers and bools, the controller's deadEnemies, dead, attackFromLeft and boulderLeft fields,
 * and the boulderKungFued variable.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class KungFuTests : SceneTest
    {
        readonly KungFuController kungFu;
        readonly KungFuEnemyController right, left;

        /// <summary>
        /// KungFuOn over "KungFuAssets": Boulder with its two hit overlays, Lou, the escape sprite,
        /// and one enemy on each side, each walking one unit to the player at x 0.
        /// </summary>
        public KungFuTests()
        {
            var assets = Minigame<KungFuOn>("KungFu", "KungFuAssets");
            kungFu = Add<KungFuController>(assets);
            kungFu.Boulder = Make("Boulder", assets);
            Add<SpriteRenderer>(kungFu.Boulder);
            Add<Animator>(kungFu.Boulder);
            Add<SpriteRenderer>(Make("hitLeft", kungFu.Boulder));
            Add<SpriteRenderer>(Make("hitRight", kungFu.Boulder));
            kungFu.BoulderEscape = Make("BoulderEscape", assets);
            Add<SpriteRenderer>(kungFu.BoulderEscape);
            kungFu.Lou = Make("Lou", assets);
            kungFu.LeftEnemiesToList = Make("LeftEnemies", assets);
            kungFu.RightEnemiesToList = Make("RightEnemies", assets);
            KungFuEnemyController Enemy(GameObject side, float x)
            {
                var go = Make("Enemy", side);
                go.transform.position = new Vector3(x, 0, 0);
                Add<SpriteRenderer>(go);
                Add<Animator>(go);
                Add<SpriteRenderer>(Make("blood", go)).enabled = false;
                var enemy = Add<KungFuEnemyController>(go);
                enemy.extendedMovement = 1f;
                // The left flag comes from the sign of the start position, so the right enemy at x
                // 1 gets false and the left enemy at x -1 gets true.
                enemy.left = x < 0;
                return enemy;
            }
            right = Enemy(kungFu.RightEnemiesToList, 1f);
            left = Enemy(kungFu.LeftEnemiesToList, -1f);
            TurnOn(assets, "kungfuOn");
        }

        static void Command(string move) => Play($"@kungfuCommand kungfu:{move}");

        /// <summary>
        /// Steps frames until done holds or the time cap passes, then asserts. A condition that
        /// never comes therefore fails instead of hanging.
        /// </summary>
        void RunUntil(System.Func<bool> done, float seconds = 30f)
        {
            float end = Time.time + seconds;
            while (!done() && Time.time < end) Host.Frame();
            Assert.True(done());
        }

        [Fact]
        public void APunchKillsAnEnemyInReachAndAnEnemyLeftAloneKillsBoulder()
        {
            Command("startKungFu");
            RunUntil(() => right.attackable);
            // The enemy becomes attackable within 0.45 of the player, so a punch at that moment
            // connects.
            Assert.InRange(right.transform.position.x, 0f, 0.45f);
            Command("pina");
            Run(0.1f);
            Assert.Contains("pina", kungFu.Boulder.GetComponent<Animator>().Triggers);
            Assert.True(right.GetComponent<Animator>().GetBool("dead"));
            Assert.Equal(1, kungFu.deadEnemies);
            // A dead enemy stops moving: its x is unchanged 0.2 seconds later.
            float x = right.transform.position.x;
            Run(0.2f);
            Assert.Equal(x, right.transform.position.x);

            RunUntil(() => left.GetComponent<Animator>().GetBool("attack"));
            float attacked = Time.time;
            Assert.True(kungFu.attackFromLeft);
            RunUntil(() => Var("boulderKungFued") == "true");
            // Once the left enemy starts its attack and is not hit, Boulder dies between 0.75 and
            // 0.85 seconds later.
            Assert.InRange(Time.time - attacked, 0.75f, 0.85f);
            Assert.True(kungFu.dead);
            // Boulder's death also sets stop on the other enemy's animator and ends the left
            // enemy's attack.
            Assert.True(right.GetComponent<Animator>().GetBool("stop"));
            Run(0.2f);
            Assert.False(left.attack);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AKickHitsBehindAndTurnsBoulderAround()
        {
            Command("startKungFu");
            RunUntil(() => left.attackable);
            Command("pina");
            Run(0.1f);
            // A punch does not kill an enemy on the left, even an attackable one.
            Assert.False(left.dead);
            Command("patada");
            Run(0.1f);
            Assert.True(left.GetComponent<Animator>().GetBool("dead"));
            Run(0.4f);
            // The kick kills that enemy and, within half a second, turns Boulder to face left, a
            // 180-degree turn about y.
            Assert.True(kungFu.boulderLeft);
            Assert.Equal(180f, kungFu.Boulder.transform.eulerAngles.y);
        }
    }
}
