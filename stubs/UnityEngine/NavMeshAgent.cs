// Stand-in for the game engine's NavMeshAgent: there is no navigation mesh here; the nav mover
// walks its path straight. Not the engine.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}
