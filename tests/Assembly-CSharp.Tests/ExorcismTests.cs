/*
 * Drives the Exorcismo minigame through its @exorcismoCommand script command on a hand-built grid,
 * formation and traffic. Build lays out seven rows of eight slots, spawns the five formation cars,
 * the hidden incoming cars and the gates, and turns the minigame on. Tests then send commands, let
 * time pass and read car lanes, the timer text, the Tornado's triggers and the CrossAccident and
 * ExorcismWin variables. A large vel keeps traffic away for the whole test, and a small one brings
 * cars quickly.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class ExorcismTests : SceneTest
    {
        /// <summary>
        /// This field is rebuilt by each test's Build call, since xUnit creates a fresh class
        /// instance per test.
        /// </summary>
        ExorcismoController exorcism;
        /// <summary>
        /// Holds the five incoming cars, Auto2 to Auto6, in that order.
        /// </summary>
        GameObject[] autos;

        /// <summary>
        /// ExorcismoOn over "ExorcismoAssets": the 7x8 grid (rows named by lane, slots by row), the
        /// five cars of the formation in Cruz (each with its crash marker as child 1), the five
        /// incoming cars Auto2..Auto6, the two gates, seven warnings, the arrows, the timer and
        /// the Tornado. Cars step one row every vel seconds.
        /// </summary>
        void Build(float vel, bool formationCanCrash = true)
        {
            var assets = Minigame<ExorcismoOn>("Exorcismo", "ExorcismoAssets");
            exorcism = Add<ExorcismoController>(assets);
            var grid = Make("Grid", assets);
            for (int h = 1; h <= 7; h++)
            {
                var row = Make(h.ToString(), grid);
                for (int v = 1; v <= 8; v++) Add<ExorcismSlotController>(Make(v.ToString(), row));
                // Fields h1 to h7 get the values 1 to 7, so row h sits at x = h. The v fields are
                // negated, so slot 3 sits at y = -3.
                typeof(ExorcismoController).GetField($"h{h}").SetValue(exorcism, (float)h);
            }
            for (int v = 1; v <= 8; v++) typeof(ExorcismoController).GetField($"v{v}").SetValue(exorcism, (float)-v);
            // Every car keeps child 0 as its shadow and child 1 as its crash marker, which starts
            // hidden. The crash test finds crashes through child 1.
            GameObject Car(string name, GameObject parent, int h = 0, int v = 0)
            {
                var car = Make(name, parent);
                Add<SpriteRenderer>(car);
                var controller = Add<CarExorcismController>(car);
                (controller.Exorcism, controller.h, controller.v) = (assets, h, v);
                Make("shadow", car);
                Make("crash", car).SetActive(false);
                return car;
            }
            exorcism.Boulder = Car("Boulder", assets, 4, 3);
            exorcism.BoulderIzquierda = Car("BoulderIzquierda", assets, 3, 5);
            exorcism.BoulderCentro = Car("BoulderCentro", assets, 4, 6);
            exorcism.BoulderDerecha = Car("BoulderDerecha", assets, 5, 5);
            exorcism.BoulderAtras = Car("BoulderAtras", assets, 4, 8);
            // boulderh matches Boulder's starting lane, 4.
            exorcism.boulderh = 4;
            // Cruz is filled only when formationCanCrash is true. The traffic test leaves it empty
            // while it runs fast cars for a long time.
            if (formationCanCrash)
                exorcism.Cruz.AddRange(new[] { exorcism.Boulder, exorcism.BoulderIzquierda, exorcism.BoulderCentro, exorcism.BoulderDerecha, exorcism.BoulderAtras });
            exorcism.Autos = Make("Autos", assets);
            autos = Enumerable.Range(2, 5).Select(n => Car($"Auto{n}", exorcism.Autos)).ToArray();
            exorcism.Warnings = Make("Warnings", assets);
            for (int i = 0; i < 7; i++) Make($"Warning{i}", exorcism.Warnings);
            exorcism.RejaIzquierda = Car("RejaIzquierda", assets, 2);
            exorcism.RejaDerecha = Car("RejaDerecha", assets, 6);
            exorcism.RejaIzquierda.SetActive(false);
            exorcism.RejaDerecha.SetActive(false);
            foreach (var auto in autos) auto.SetActive(false);
            exorcism.FlechaIzquierda = Make("FlechaIzquierda", assets);
            exorcism.FlechaDerecha = Make("FlechaDerecha", assets);
            Add<SpriteRenderer>(exorcism.FlechaIzquierda);
            Add<SpriteRenderer>(exorcism.FlechaDerecha);
            exorcism.Timer = Make("Timer", assets);
            // The timer starts at thirty seconds, and the game counts it down after activeTimer.
            Add<TextMeshProUGUI>(exorcism.Timer).text = "00:30";
            exorcism.Tornado = Make("Tornado", assets);
            Add<Animator>(exorcism.Tornado);
            exorcism.vel = vel;
            TurnOn(assets, "exorcismoOn");
        }

        /// <summary>
        /// Sends one exorcismo command as a Naninovel script line.
        /// </summary>
        static void Command(string command) => Play($"@exorcismoCommand exorcismo:{command}");
        static int H(GameObject car) => car.GetComponent<CarExorcismController>().h;

        [Fact]
        public void TheFormationTurnsAndOutlastsTheClock()
        {
            // With vel 100, a car needs 100 seconds per row, far longer than this test runs.
            Build(vel: 100f);
            Assert.Equal("00:30", exorcism.Timer.GetComponent<TextMeshProUGUI>().text);
            Command("startExorcism");
            Command("moverIzquierda");
            Run(0.7f);
            // One left move lowers every formation car's h by one, so 4,3,4,5,4 become 3,2,3,4,3.
            // Boulder, now at h 3 and v 3, lands at (3, -3, 0).
            Assert.Equal(new[] { 3, 2, 3, 4, 3 }, new[] { exorcism.Boulder, exorcism.BoulderIzquierda, exorcism.BoulderCentro, exorcism.BoulderDerecha, exorcism.BoulderAtras }.Select(H));
            Assert.Equal(new Vector3(3, -3, 0), exorcism.Boulder.transform.position);
            Command("moverIzquierda");
            Run(0.7f);
            // After a second left move, the game reports that the formation can no longer turn
            // left but can still turn right.
            Assert.Equal("false", Var("canCrossTurnLeft"));
            Assert.Equal("true", Var("canCrossTurnRight"));

            Command("activeTimer");
            Run(30.1f);
            Assert.Equal("00:00", exorcism.Timer.GetComponent<TextMeshProUGUI>().text);
            Assert.Contains("win", exorcism.Tornado.GetComponent<Animator>().Triggers);
            // The win trigger fires when the clock reaches zero, but ExorcismWin is set only about
            // two seconds later.
            Assert.Null(Var("ExorcismWin"));
            Run(2f);
            Assert.Equal("true", Var("ExorcismWin"));
            Assert.Null(Var("CrossAccident"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ACarInTheFormationsLaneCrashes()
        {
            Build(vel: 0.3f);
            Command("startExorcism");
            Command("activeTimer");
            // Steps one frame at a time until a crash is reported, capped at sixty seconds, so a
            // crash that never comes fails the assertion instead of looping forever.
            for (float end = Time.time + 60f; Var("CrossAccident") == null && Time.time < end;) Host.Frame();
            Assert.Equal("true", Var("CrossAccident"));
            Assert.Contains(exorcism.Cruz, car => car.transform.GetChild(1).gameObject.activeSelf);
            // Letting the clock run out after a crash must not set ExorcismWin.
            Run(33f);
            Assert.Null(Var("ExorcismWin"));
        }

        [Fact]
        public void CarsComeInEveryLaneAndGatesOnBothSides()
        {
            Build(vel: 0.05f, formationCanCrash: false);
            Command("startExorcism");
            var seen = new System.Collections.Generic.HashSet<string>();
            // Collects the name of every incoming car and gate seen active in any frame. It stops
            // once all seven have appeared or 300 seconds have passed.
            for (float end = Time.time + 300f; seen.Count < 7 && Time.time < end;)
            {
                Host.Frame();
                seen.UnionWith(autos.Concat(new[] { exorcism.RejaIzquierda, exorcism.RejaDerecha }).Where(a => a.activeSelf).Select(a => a.name));
            }
            // OrderBy puts the Reja names after the Auto names, so the expected array lists the
            // gates last.
            Assert.Equal(new[] { "Auto2", "Auto3", "Auto4", "Auto5", "Auto6", "RejaDerecha", "RejaIzquierda" }, seen.OrderBy(n => n));
        }
    }
}
