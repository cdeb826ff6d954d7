// Stand-in for UniTask as Naninovel uses it (Naninovel.UniTask, AsyncToken). Not the real library:
// every task of the stand-in engine runs to its end before it returns, so a UniTask is always complete.
using System;
using System.Runtime.CompilerServices;

namespace Naninovel
{
    public readonly struct UniTask
    {
        public static UniTask CompletedTask => default;

        public void Forget() { }
        public Awaiter GetAwaiter() => default;

        public readonly struct Awaiter : INotifyCompletion
        {
            public bool IsCompleted => true;
            public void GetResult() { }
            public void OnCompleted(Action continuation) => continuation();
        }
    }

    public readonly struct AsyncToken { }
}
