// Stand-in for the Tobii eye tracker's API, not its code: no tracker, only samples fed by the host,
// each recent for half a second of game time once gaze data is subscribed.
using UnityEngine;

namespace Tobii.Gaming
{
    public struct GazePoint
    {
        public Vector2 Screen;
        internal float Timestamp;

        public bool IsRecent() => TobiiAPI.GazeSubscribed && Time.time - Timestamp < 0.5f;
    }

    public static class TobiiAPI
    {
        internal static bool GazeSubscribed;

        public static void SubscribeGazePointData() => GazeSubscribed = true;

        public static void SubscribeHeadPoseData()
        {
        }

        public static GazePoint GetGazePoint() => new GazePoint { Screen = Host.GazePoint, Timestamp = Host.GazeTime };
    }
}
