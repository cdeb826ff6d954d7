using System;
using Naninovel;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssemblyCSharp.Tests
{
    /// <summary>
    /// Plays the host's part: each test starts on an empty scene with the Naninovel engine
    /// initialised, builds the objects its job needs and drives the game through the engine loop.
    /// </summary>
    public abstract class SceneTest
    {
        protected SceneTest()
        {
            Host.Reset();
            Engine.Initialize();
            UnityEngine.Random.InitState(1);
        }

        protected static ICustomVariableManager Variables => Engine.GetService<ICustomVariableManager>();
        protected static ScriptPlayer Player => (ScriptPlayer)Engine.GetService<IScriptPlayer>();

        protected static string Var(string name) => Variables.GetVariableValue(name);
        protected static void SetVar(string name, string value) => Variables.SetVariableValue(name, value);
        protected static void Play(string line) => Player.PlayLine(line);
        protected static void Run(float seconds) => Host.Run(seconds);

        /// <summary>A new object under the parent, with the components in order.</summary>
        protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
        {
            var go = new GameObject(name, components);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        protected static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();
    }
}
