// Stand-in for UnityEngine.AI: NavMesh, NavMeshAgent and NavMeshPath, on a flat walkable plane: an agent walks straight to its destination; the log says where it arrives.
namespace UnityEngine.AI
{
    /// <summary>
    /// Agents walk straight at a fixed 3.5 units a second; paths always succeed and sampling always
    /// fails.
    /// </summary>
    public enum NavMeshPathStatus
    {
        PathComplete,
        PathInvalid,
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public sealed class NavMeshPath
    {
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }

    public static class NavMesh
    {
        /// <summary>
        /// Unity returns true with the nearest navmesh point within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = default(NavMeshHit);
            return false;
        }
    }

    public class NavMeshAgent : MonoBehaviour
    {
        private const float Speed = 3.5f;
        private Vector3? m_Destination;

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            return true;
        }

        public void ResetPath()
        {
            m_Destination = null;
        }

        private void Update()
        {
            if (m_Destination == null)
            {
                return;
            }
            float distance = Vector3.Distance(transform.position, m_Destination.Value);
            float step = Speed * Time.deltaTime;
            if (distance <= step)
            {
                transform.position = m_Destination.Value;
                m_Destination = null;
                Debug.Log(gameObject.name + " arrives at " + transform.position);
            }
            else
            {
                transform.position = transform.position + (m_Destination.Value - transform.position) * (step / distance);
            }
        }
    }
}
