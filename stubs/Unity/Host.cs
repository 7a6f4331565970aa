/*
 * Stand-in for Unity's player loop, the host's part: frames in simulated time (60 a simulated
 * second, no real waiting), Start on each behaviour's first active frame, and coroutines. One
 * host a thread, so parallel tests share nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
    public class Host
    {
        public const int framesPerSecond = 60;

        [ThreadStatic] static Host current;
        public static Host Current { get => current ??= new Host(); set => current = value; }

        // Proxy for WWW requests; null leaves HttpClient's default (http_proxy).
        public IWebProxy proxy;
        public int frame;

        readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator root;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public int resumeFrame;
            public bool stopped;
        }

        internal void Add(MonoBehaviour b) => behaviours.Add(b);

        public void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * framesPerSecond); i > 0; i--) Frame();
        }

        public void Frame()
        {
            frame++;
            foreach (var b in behaviours.ToArray())
            {
                if (b.gameObject.activeSelf && started.Add(b) && b.Call("Start") is IEnumerator e)
                    Begin(b, e);
            }
            foreach (var r in routines.ToArray())
            {
                if (!r.stopped && frame >= r.resumeFrame) Step(r);
            }
            routines.RemoveAll(r => r.stopped);
        }

        // Runs to the first yield; starts nothing on an inactive object.
        internal void Begin(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeSelf) return;
            var r = new Routine { owner = owner, root = routine };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
        }

        // Stopping keeps the enumerator where it stood, so starting it again resumes it.
        internal void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null) routines.ForEach(r => r.stopped |= r.owner == owner && r.root == routine);
        }

        internal void StopAll(MonoBehaviour owner) => routines.ForEach(r => r.stopped |= r.owner == owner);

        void Step(Routine r)
        {
            while (!r.stopped && r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                if (!top.MoveNext())
                {
                    r.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                int wait = top.Current is WaitForSeconds w ? (int)Math.Ceiling(w.seconds * framesPerSecond - 1e-3) : 1;
                r.resumeFrame = frame + Math.Max(wait, 1);
                return;
            }
            r.stopped = true;
        }
    }
}
