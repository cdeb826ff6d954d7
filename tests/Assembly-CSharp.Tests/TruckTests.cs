/*
 * Checks CamionController. The truck ("Boulder") moves between nine slots in a 3x3 grid, the
 * "canBoulder..." variables report which moves its slot allows, and an oncoming car in its lane
 * causes an accident. The constructor gives every warning a 100 s wait so only the right lane's
 * car arrives within a case, then starts the hijack with a story command.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class TruckTests : SceneTest
    {
        readonly CamionController camion;

        /// <summary>
        /// CamionOn over "CamionController": the 3x3 slots, the truck, the three oncoming cars and
        /// their warnings, dust, impact, the crossed car and the road. Only the right lane's car
        /// comes within the test; the others wait 100 s.
        /// </summary>
        public TruckTests()
        {
            var game = Minigame<CamionOn>("Camion", "CamionController");
            camion = Add<CamionController>(game);
            for (int n = 1; n <= 9; n++)
            {
                var slot = Make($"Slot_{n}", game);
                // Slot n sits at column (n-1)%3 and row -((n-1)/3): slot 1 at the origin, slot 9
                // at (2,-2,0) in the bottom right.
                slot.transform.position = new Vector3((n - 1) % 3, -((n - 1) / 3), 0);
                typeof(CamionController).GetField($"Slot_{n}").SetValue(camion, slot);
            }
            camion.Boulder = Make("Boulder", game);
            Add<SpriteRenderer>(camion.Boulder);
            foreach (var name in new[] { "Polvo", "Impacto", "Warning_1", "Warning_2", "Warning_3", "AutoDeFrente_1", "AutoDeFrente_2", "AutoDeFrente_3", "AutoCruzado" })
                typeof(CamionController).GetField(name).SetValue(camion, Make(name, game));
            camion.Ruta = Make("Ruta", game);
            Add<Animator>(camion.Ruta);
            (camion.normal, camion.derechaLuz, camion.derechaGira) = (new Sprite("normal"), new Sprite("derechaLuz"), new Sprite("derechaGira"));
            camion.carSpeed = 0.5f;
            (camion.waitTime_a_Warning_1, camion.waitTime_b_Warning_1, camion.waitTime_a_Warning_2, camion.waitTime_b_Warning_2) = (100, 100, 100, 100);
            (camion.waitTime_a_Warning_3, camion.waitTime_b_Warning_3) = (100, 100);
            TurnOn(game, "camionOn");
            // The hijack starts after TurnOn, so the controller is already active.
            Play("@camionCommand camion:startHijack");
        }

        [Fact]
        public void TheTruckTurnsIntoTheRightLaneAndTheCarHitsIt()
        {
            Play("@camionCommand camion:moverDerecha");
            // "moverDerecha" puts the truck in slot 9 within 0.7 s. There it may turn left and
            // speed up, but may not turn right, brake or cross.
            Run(0.7f);
            Assert.Equal(camion.Slot_9.transform.position, camion.Boulder.transform.position);
            Assert.Equal("false", Var("canBoulderTurnRight"));
            Assert.Equal("true", Var("canBoulderTurnLeft"));
            Assert.Equal("true", Var("canBoulderSpeed"));
            Assert.Equal("false", Var("canBoulderBrake"));
            Assert.Equal("false", Var("canBoulderCross"));

            // Four more seconds let the right lane's car reach the truck: the accident flag is
            // set, movement locks, left turns are barred and the truck sprite is hidden.
            Run(4f);
            Assert.Equal("true", Var("BoulderAccident"));
            Assert.False(camion.canMove);
            Assert.Equal("false", Var("canBoulderTurnLeft"));
            Assert.False(camion.Boulder.GetComponent<SpriteRenderer>().enabled);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheCarPassesATruckInAnotherLane()
        {
            // With the truck left where it started, the car reaches slot 9 by 4.2 s and is gone by
            // 4.7 s with no accident and movement still allowed.
            Run(4.2f);
            Assert.Equal(camion.Slot_9.transform.position, camion.AutoDeFrente_3.transform.position);
            Run(0.5f);
            Assert.False(camion.AutoDeFrente_3.activeSelf);
            Assert.Null(Var("BoulderAccident"));
            Assert.True(camion.canMove);
        }
    }
}
