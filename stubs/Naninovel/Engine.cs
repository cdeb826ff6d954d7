// Stand-in for the Naninovel engine and its services (Naninovel). Not the real engine: the host
// initialises it; until then GetService answers null. The services hold the state the game's scripts
// read and write: custom variables, save slots and state reset, the script player, localization,
// input and UI lookup.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Naninovel.UI;

namespace Naninovel
{
    public interface IEngineService { }

    public static class Engine
    {
        static readonly List<IEngineService> services = new List<IEngineService>();

        public static bool Initialized => services.Count > 0;

        public static TService GetService<TService>() where TService : class, IEngineService =>
            services.OfType<TService>().FirstOrDefault();

        // ---- host hooks: what the engine's initializer does when the game starts ----
        public static void Initialize()
        {
            if (Initialized) return;
            services.AddRange(new IEngineService[]
            {
                new Variables.CustomVariableManager(), new StateManager(), new ScriptPlayer(), new ScriptManager(),
                new LocalizationManager(), new InputManager(), new UIManager(),
            });
        }

        public static void Reset() => services.Clear();
    }

    public interface ICustomVariableManager : IEngineService
    {
        string GetVariableValue(string name);
        void SetVariableValue(string name, string value);
        void ResetLocalVariables();
    }

    public static class CustomVariablesExtensions
    {
        public static bool TrySetVariableValue<TValue>(this ICustomVariableManager manager, string name, TValue value)
        {
            manager.SetVariableValue(name, value?.ToString());
            return true;
        }
    }

    public interface ISaveSlotManager
    {
        event Action<string> OnSaved;
        event Action<string> OnDeleted;
        bool AnySaveExists();
    }

    public class SaveSlotManager : ISaveSlotManager
    {
        readonly HashSet<string> slots = new HashSet<string>();
        public event Action<string> OnSaved;
        public event Action<string> OnDeleted;
        public bool AnySaveExists() => slots.Count > 0;

        // ---- host hooks: a game saved to or deleted from a slot ----
        public void Save(string slotId) { slots.Add(slotId); OnSaved?.Invoke(slotId); }
        public void Delete(string slotId) { slots.Remove(slotId); OnDeleted?.Invoke(slotId); }
    }

    public interface IStateManager : IEngineService
    {
        ISaveSlotManager GameSlotManager { get; }
        bool AnyGameSaveExists { get; }
        UniTask ResetStateAsync(string[] exclude = null, params Func<UniTask>[] tasks);
        UniTask SaveSettingsAsync();
    }

    public class StateManager : IStateManager
    {
        public ISaveSlotManager GameSlotManager { get; } = new SaveSlotManager();
        public bool AnyGameSaveExists => GameSlotManager.AnySaveExists();

        /// <summary>Host hook: how many times the settings were saved.</summary>
        public int SettingsSaves { get; private set; }

        // Resetting the state clears the local (non-global) variables, then runs the tasks in order.
        public UniTask ResetStateAsync(string[] exclude = null, params Func<UniTask>[] tasks)
        {
            bool keepsVariables = exclude != null && exclude.Any(e => e.Contains("CustomVariableManager"));
            if (!keepsVariables) Engine.GetService<ICustomVariableManager>()?.ResetLocalVariables();
            foreach (var task in tasks ?? Array.Empty<Func<UniTask>>()) task?.Invoke();
            return UniTask.CompletedTask;
        }

        public UniTask SaveSettingsAsync()
        {
            SettingsSaves++;
            return UniTask.CompletedTask;
        }
    }

    public class ScriptsConfiguration
    {
        public string TitleScript { get; set; } = "Title";
    }

    public interface IScriptManager : IEngineService
    {
        string StartGameScriptName { get; }
        ScriptsConfiguration Configuration { get; }
    }

    public class ScriptManager : IScriptManager
    {
        public string StartGameScriptName { get; set; } = "Start";
        public ScriptsConfiguration Configuration { get; } = new ScriptsConfiguration();
    }

    public interface ILocalizationManager : IEngineService
    {
        string SelectedLocale { get; }
        UniTask SelectLocaleAsync(string locale);
    }

    public class LocalizationManager : ILocalizationManager
    {
        public string SelectedLocale { get; private set; } = "en";
        public UniTask SelectLocaleAsync(string locale)
        {
            SelectedLocale = locale;
            return UniTask.CompletedTask;
        }
    }

    public interface IInputManager : IEngineService
    {
        bool ProcessInput { get; set; }
    }

    public class InputManager : IInputManager
    {
        public bool ProcessInput { get; set; } = true;
    }

    public interface IUIManager : IEngineService
    {
        T GetUI<T>() where T : class, IManagedUI;
    }

    // Finds the UI of that type among the scene's objects, shown or not.
    public class UIManager : IUIManager
    {
        public T GetUI<T>() where T : class, IManagedUI =>
            GameObject.Scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }
}

namespace Naninovel.Variables
{
    public class CustomVariableManager : ICustomVariableManager
    {
        readonly Dictionary<string, string> variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string GetVariableValue(string name) => variables.TryGetValue(name, out var value) ? value : null;
        public void SetVariableValue(string name, string value) => variables[name] = value;

        // Global variables are the ones whose names start with "G_"; the others belong to a playthrough.
        public void ResetLocalVariables()
        {
            foreach (var name in variables.Keys.Where(n => !n.StartsWith("G_", StringComparison.OrdinalIgnoreCase)).ToList())
                variables.Remove(name);
        }
    }
}
