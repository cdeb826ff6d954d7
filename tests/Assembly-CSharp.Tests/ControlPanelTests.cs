/*
 * Tests the control panel and the helpers around it. They cover opening and closing it with the
 * down and up keys, the solitaire flag that keeps it shut, and the manager that instantiates and
 * destroys a panel prefab. They also cover device-dependent prompts, the auto-play button's
 * sprites, the log button and the tagged input indicators. The constructor resets the static
 * controlPanel flag first, because a static field would otherwise carry one test's state into the
 * next.
 */
using Naninovel;
using Naninovel.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class ControlPanelTests : SceneTest
    {
        readonly EventSystem events;
        readonly GameObject logButton;

        /// <summary>An EventSystem, and the control panel on "ModalUI" with its Log button.</summary>
        public ControlPanelTests()
        {
            ControlPanelActivator.controlPanel = false;
            events = Add<EventSystem>(Make("EventSystem"));
            var panel = Make("ControlPanel", Make("ModalUI"));
            Add<ControlPanelActivator>(panel);
            logButton = Make("LogButton", panel, typeof(Button));
            Run(0.1f);
        }

        /// <summary>
        /// Whether Naninovel's input manager is processing input; the open panel is expected to
        /// switch it off and closing it to switch it back on.
        /// </summary>
        static bool NaninovelInput => Engine.GetService<IInputManager>().ProcessInput;

        /// <summary>
        /// Presses a key through the test input, then runs exactly one frame so components that
        /// poll input in Update see the press.
        /// </summary>
        static void Press(string key)
        {
            Input.PressKey(key);
            Host.Frame();
        }

        [Fact]
        public void DownOpensTheControlPanelAndUpClosesIt()
        {
            SetVar("solitaireOn", "False");
            Press("down");
            Assert.True(ControlPanelActivator.controlPanel);
            Assert.False(NaninovelInput);
            // Opening the panel is expected to select the Log button, and closing it to clear the
            // selection.
            Assert.Same(logButton, events.currentSelectedGameObject);
            Press("up");
            Assert.False(ControlPanelActivator.controlPanel);
            Assert.True(NaninovelInput);
            Assert.Null(events.currentSelectedGameObject);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ThePanelStaysShutDuringTheSolitaire()
        {
            // With solitaireOn True, the down key must leave the panel closed and Naninovel input
            // untouched.
            SetVar("solitaireOn", "True");
            Press("down");
            Assert.False(ControlPanelActivator.controlPanel);
            Assert.True(NaninovelInput);
            Assert.Null(events.currentSelectedGameObject);
        }

        /// <summary>The control panel prefab that ControlPanelManager puts up and takes down.</summary>
        [Fact]
        public void TheManagerPutsUpTheControlPanelAndTakesItDown()
        {
            var prefab = Make("ControlPanel");
            prefab.SetActive(false);
            Add<ControlPanelController>(prefab);
            Make("Buttons", prefab);
            // The clone is then looked up as ControlPanelCont(Clone), so the manager's instance is
            // expected under that name rather than the prefab's.
            Add<ControlPanelManager>(Make("ControlPanelManager")).ControlPanel = Host.Prefab(prefab);
            Press("down");
            var panel = GameObject.Find("ControlPanelCont(Clone)");
            Assert.NotNull(panel);
            SetVar("solitaireOn", "True");
            // With solitaireOn True, SaveOrNotController is expected to hide the instance's first
            // child (Buttons) while the prefab's own child stays active.
            panel.GetComponent<ControlPanelController>().SaveOrNotController();
            Assert.False(panel.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(prefab.transform.GetChild(0).gameObject.activeSelf);
            Press("up");
            Assert.Null(GameObject.Find("ControlPanelCont(Clone)"));
            // Assert.False on a UnityEngine.Object uses Unity's overloaded bool conversion, which
            // is false once the object is destroyed, so this checks destruction rather than a null
            // reference.
            Assert.False(panel);
        }

        [Fact]
        public void ThePromptsFollowTheDeviceAndTheButtonsTheirJobs()
        {
            var icons = MakeShoulderIcons();
            Run(0.1f);
            Assert.True(icons.menuKeyboard.activeSelf);
            Assert.False(icons.menuXbox.activeSelf || icons.menuPSX.activeSelf);
            // Setting Gamepad.current switches the prompts to the Xbox set, with the keyboard and
            // Switch icons hidden.
            Gamepad.current = new Gamepad();
            Run(0.1f);
            Assert.True(icons.autoXbox.activeSelf);
            Assert.False(icons.autoKeyboard.activeSelf || icons.autoSwitch.activeSelf);

            // The prefix bk picks the sprite set: the auto button shows bk_1 while auto-play is on
            // and bk_0 once it is off again.
            icons.ChangeIconsAccordingPP("bk");
            var auto = icons.Auto.GetComponent<Button>();
            auto.onClick.Invoke();
            Assert.True(Engine.GetService<IScriptPlayer>().AutoPlayActive);
            Assert.Equal("bk_1", icons.Auto.GetComponent<Image>().sprite.name);
            auto.onClick.Invoke();
            Assert.False(Engine.GetService<IScriptPlayer>().AutoPlayActive);
            Assert.Equal("bk_0", icons.Auto.GetComponent<Image>().sprite.name);

            var backlog = Add<BacklogPanel>(Make("BacklogUI"));
            backlog.Visible = false;
            Add<LogButtonFromGameplay>(logButton).LogFromGameplay();
            Assert.True(backlog.Visible);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheAutoButtonKeepsShowingAutoPlayThroughTheStorysRestyles()
        {
            // With G_tellaRio set to vl, the icons use the vl set, where auto-play on shows vl_9
            // and off shows vl_8. The Run after each click lets CurrentTellaRioController restyle,
            // so the test checks that the auto sprite survives it.
            SetVar("G_tellaRio", "vl");
            var icons = MakeShoulderIcons();
            Add<CurrentTellaRioController>(Make("CurrentTellaRio"));
            MakeCredits();
            Run(0.1f);
            var auto = icons.Auto.GetComponent<Button>();
            auto.onClick.Invoke();
            Run(0.1f);
            Assert.Equal("vl_9", icons.Auto.GetComponent<Image>().sprite.name);
            auto.onClick.Invoke();
            Run(0.1f);
            Assert.Equal("vl_8", icons.Auto.GetComponent<Image>().sprite.name);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheInputIndicatorsHideAndShowWithTheStory()
        {
            var indicators = new[] { Make("CTC", null, typeof(Image)), Make("CTC2", null, typeof(Image)) };
            foreach (var indicator in indicators) indicator.tag = "inputIndicator";
            var other = Make("Other", null, typeof(Image));
            SetVar("inputIndicator", "0");
            // With inputIndicator 0, setIndicator is expected to disable the Image on every object
            // tagged inputIndicator and leave the untagged one enabled.
            Play("@setIndicator");
            Assert.All(indicators, i => Assert.False(i.GetComponent<Image>().enabled));
            Assert.True(other.GetComponent<Image>().enabled);
            // SetInputIndicator is then expected to notice inputIndicator becoming 1 within 0.1
            // seconds and enable the tagged images again.
            Add<SetInputIndicator>(Make("InputIndicator"));
            SetVar("inputIndicator", "1");
            Run(0.1f);
            Assert.All(indicators, i => Assert.True(i.GetComponent<Image>().enabled));
        }
    }
}
