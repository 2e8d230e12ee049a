// Stand-in for the Simple Waypoint System plug-in (SWS): paths of waypoints found by name, and
// movers that walk them in straight segments, firing one event per waypoint on arrival.
// Not the plug-in; plain C# for this project.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

namespace SWS
{
    public static class WaypointManager
    {
        public static readonly Dictionary<string, PathManager> Paths = new Dictionary<string, PathManager>();

        static WaypointManager()
        {
            Engine.Resetting += Paths.Clear;
        }
    }

    /// <summary>A path: its waypoints are its child objects in order; it registers under its object's name.</summary>
    public class PathManager : MonoBehaviour
    {
        void Awake()
        {
            WaypointManager.Paths[name] = this;
        }
    }

    public abstract class WaypointMover : MonoBehaviour
    {
        public float speed = 5;
        public Vector3[] waypoints = new Vector3[0];
        public List<UnityEvent> events = new List<UnityEvent>();
        private int next = -1;
        private bool paused;

        /// <summary>Starts at the path's first waypoint, with a new event for each waypoint.</summary>
        public void SetPath(PathManager path)
        {
            waypoints = new Vector3[path.transform.childCount];
            events = new List<UnityEvent>();
            for (int i = 0; i < waypoints.Length; i++)
            {
                waypoints[i] = path.transform.GetChild(i).position;
                events.Add(new UnityEvent());
            }
            transform.position = waypoints[0];
            next = 0;
            paused = false;
        }

        public void ChangeSpeed(float value)
        {
            speed = value;
        }

        /// <summary>Stops until Resume.</summary>
        public void Pause(float seconds = 0)
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }

        void Update()
        {
            float step = speed * Time.deltaTime;
            while (!paused && next >= 0 && next < waypoints.Length)
            {
                Vector3 to = waypoints[next] - transform.position;
                if (to.magnitude > step)
                {
                    transform.position += to.normalized * step;
                    transform.LookAt(waypoints[next], Vector3.up);
                    return;
                }
                step -= to.magnitude;
                transform.position = waypoints[next];
                events[next++].Invoke();
            }
        }
    }

    public class splineMove : WaypointMover
    {
    }

    public class navMove : WaypointMover
    {
        public NavMeshAgent agent;
    }
}
