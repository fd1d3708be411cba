// Stand-in for the Unity engine: the host's own part, which Unity's player loop does. The example
// and the tests build a scene in code, then call Frame; Clear starts a new run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static List<Action> later = new List<Action>();
        internal static double clock;

        /// <summary>Runs one frame: the callbacks that services queued, due Starts, Update on
        /// each active behaviour, due Invokes, then one step of each coroutine.</summary>
        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            var queued = later;
            later = new List<Action>();
            queued.ForEach(a => a());
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                if (b.Send("Start") is IEnumerator routine) Run((MonoBehaviour)b, routine);
            }
            foreach (var b in Live().Where(b => b.started)) b.Send("Update");
            foreach (var i in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(i);
                if (i.target) i.target.Send(i.method);
            }
            foreach (var c in coroutines.ToList())
                if (!c.owner || !(c.routine.Current is WWW w && !w.isDone) && !c.routine.MoveNext())
                    coroutines.Remove(c);
        }

        /// <summary>A new run: the scene, the pending calls and the services' state are
        /// dropped, without messages.</summary>
        public static void Clear()
        {
            objects.ToList().ForEach(g => { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); });
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            later.Clear();
            UnityEngine.Advertisements.Advertisement.Reset();
            GoogleMobileAds.Api.AdLoader.Reset();
            Mobvista.Reset();
            ControlFreak2.CF2Input.Reset();
        }

        /// <summary>As Unity, a coroutine runs to its first yield at once.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((owner, routine));
        }

        /// <summary>What a service raises comes on a later frame, never inside the call.</summary>
        internal static void Later(Action callback) => later.Add(callback);

        static List<Behaviour> Live() =>
            objects.ToList().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.live).ToList();
    }
}
