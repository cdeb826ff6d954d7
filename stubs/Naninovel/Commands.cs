// Stand-in for Naninovel's commands and script player (Naninovel, Naninovel.Commands). Not the real
// engine: the player reads a line "@alias field:value ...", creates the Command class whose
// [CommandAlias] (or class name) matches, sets its parameter fields by name and awaits ExecuteAsync.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Naninovel
{
    public abstract class Command
    {
        public const string NamelessParameterAlias = "";

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class CommandAliasAttribute : Attribute
        {
            public string Alias { get; }
            public CommandAliasAttribute(string alias) { Alias = alias; }
        }

        [AttributeUsage(AttributeTargets.Field)]
        public sealed class ParameterAliasAttribute : Attribute
        {
            public string Alias { get; }
            public ParameterAliasAttribute(string alias) { Alias = alias; }
        }

        public abstract UniTask ExecuteAsync(AsyncToken asyncToken = default);
    }

    public class StringParameter
    {
        public string Value { get; set; }
        public static implicit operator string(StringParameter parameter) => parameter?.Value;
        public static implicit operator StringParameter(string value) => new StringParameter { Value = value };
        public override string ToString() => Value;
    }

    public class IntegerParameter
    {
        public int Value { get; set; }
        public static implicit operator int(IntegerParameter parameter) => parameter?.Value ?? 0;
        public static implicit operator IntegerParameter(int value) => new IntegerParameter { Value = value };
        public override string ToString() => Value.ToString();
    }

    public class DecimalParameter
    {
        public float Value { get; set; }
        public static implicit operator float(DecimalParameter parameter) => parameter?.Value ?? 0;
        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public interface IScriptPlayer : IEngineService
    {
        bool AutoPlayActive { get; }
        void SetAutoPlayEnabled(bool enabled);
        UniTask PreloadAndPlayAsync(string scriptName);
    }

    public class ScriptPlayer : IScriptPlayer
    {
        /// <summary>Host hook: the names of the scripts the game asked to play, in order.</summary>
        public readonly List<string> PlayedScripts = new List<string>();

        public bool AutoPlayActive { get; private set; }
        /// <summary>
        /// This stub only flips the flag, while Naninovel's player also starts or stops advancing
        /// the script on its own.
        /// </summary>
        public void SetAutoPlayEnabled(bool enabled) => AutoPlayActive = enabled;

        /// <summary>
        /// This stub only records the name, so no script is loaded or played, unlike Naninovel,
        /// which loads the named script and starts playing it.
        /// </summary>
        public UniTask PreloadAndPlayAsync(string scriptName)
        {
            PlayedScripts.Add(scriptName);
            return UniTask.CompletedTask;
        }

        // ---- host hooks: playing a script's text ----
        /// <summary>Plays the lines of a script in order; the action runs after each line.</summary>
        public void PlayText(string scriptText, Action<string> afterLine = null)
        {
            foreach (var line in scriptText.Split('\n').Select(l => l.Trim()))
            {
                PlayLine(line);
                afterLine?.Invoke(line);
            }
        }

        /// <summary>Plays one line: a command line runs its command; text, labels and comments do nothing here.</summary>
        public void PlayLine(string line)
        {
            line = line.Trim();
            if (!line.StartsWith("@")) return;
            var parts = Regex.Matches(line.Substring(1), "(?:[^\\s\"]+|\"[^\"]*\")+").Select(m => m.Value).ToArray();
            if (parts.Length == 0) return;
            var type = CommandType(parts[0]) ?? throw new InvalidOperationException($"Unknown command '{parts[0]}' in line '{line}'.");
            var command = (Command)Activator.CreateInstance(type);
            foreach (var part in parts.Skip(1))
            {
                int colon = part.IndexOf(':');
                string name = colon < 0 ? Command.NamelessParameterAlias : part.Substring(0, colon);
                SetParameter(command, name, Unquote(colon < 0 ? part : part.Substring(colon + 1)));
            }
            // Blocks until the command returns before the next line is read, while Naninovel's
            // player runs commands asynchronously over frames.
            command.ExecuteAsync().GetAwaiter().GetResult();
        }

        internal static string Unquote(string value) => value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;

        static void SetParameter(Command command, string name, string value)
        {
            var fields = command.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            var field = fields.FirstOrDefault(f => f.GetCustomAttribute<Command.ParameterAliasAttribute>()?.Alias == name)
                        ?? fields.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
                        ?? throw new InvalidOperationException($"Command '{command.GetType().Name}' has no parameter '{name}'.");
            object parameter;
            if (field.FieldType == typeof(IntegerParameter)) parameter = new IntegerParameter { Value = int.Parse(value) };
            else if (field.FieldType == typeof(DecimalParameter)) parameter = new DecimalParameter { Value = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) };
            else parameter = new StringParameter { Value = value };
            field.SetValue(command, parameter);
        }

        static Dictionary<string, Type> commandTypes;

        // The commands are looked up in the loaded assemblies and in those that the game's assemblies
        // (the ones built on this stand-in) reference, as Naninovel finds them in the project.
        static Type CommandType(string alias)
        {
            if (commandTypes == null || !commandTypes.ContainsKey(alias))
            {
                var stubs = typeof(Command).Assembly.GetName().Name;
                foreach (var reference in AppDomain.CurrentDomain.GetAssemblies()
                             .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == stubs))
                             .SelectMany(a => a.GetReferencedAssemblies()).ToArray())
                    Assembly.Load(reference);
                commandTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                var types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                    .Where(t => typeof(Command).IsAssignableFrom(t) && !t.IsAbstract);
                foreach (var t in types)
                {
                    commandTypes[t.Name] = t;
                    var attribute = t.GetCustomAttribute<Command.CommandAliasAttribute>();
                    if (attribute != null) commandTypes[attribute.Alias] = t;
                }
            }
            return commandTypes.TryGetValue(alias, out var type) ? type : null;
        }
    }
}

namespace Naninovel.Commands
{
    /// <summary>@wait N: the story waits N seconds while the game runs.</summary>
    [CommandAlias("wait")]
    public class Wait : Command
    {
        [ParameterAlias(NamelessParameterAlias)]
        public DecimalParameter WaitMode;

        public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
        {
            Host.Run(WaitMode);
            return UniTask.CompletedTask;
        }
    }

    /// <summary>@set name=value;name2=value2: sets custom variables.</summary>
    [CommandAlias("set")]
    public class SetCustomVariable : Command
    {
        [ParameterAlias(NamelessParameterAlias)]
        public StringParameter Expression;

        public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
        {
            var variables = Engine.GetService<ICustomVariableManager>();
            foreach (var assignment in ((string)Expression ?? "").Split(';').Where(a => a.Contains('=')))
            {
                int equals = assignment.IndexOf('=');
                // The right side is stored as plain text with its quotes stripped, unlike
                // Naninovel, which evaluates it as an expression, so @set x=1+1 stores the text
                // 1+1 rather than 2.
                variables.SetVariableValue(assignment.Substring(0, equals).Trim(), ScriptPlayer.Unquote(assignment.Substring(equals + 1).Trim()));
            }
            return UniTask.CompletedTask;
        }
    }
}
