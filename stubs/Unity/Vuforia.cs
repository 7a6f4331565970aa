/*
 * Stand-in for the Vuforia AR library, which can't be had here: the abstract behaviours the
 * project's Vuforia handlers derive from, and a camera device that takes every focus mode.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Vuforia
{
    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }

    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }

    public abstract class CylinderTargetAbstractBehaviour : MonoBehaviour { }

    public class CameraDevice
    {
        public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_INFINITY }

        static readonly ConditionalWeakTable<Host, CameraDevice> devices = new ConditionalWeakTable<Host, CameraDevice>();

        // One device for each host.
        public static CameraDevice Instance => devices.GetValue(Host.Current, h => new CameraDevice());

        public FocusMode focusMode { get; private set; }

        public bool SetFocusMode(FocusMode mode)
        {
            focusMode = mode;
            return true;
        }
    }
}
