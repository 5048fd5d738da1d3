// Stand-in for Unity's navigation agent (not Unity's code): no navigation mesh; it moves its object
// straight to the destination at its speed, facing the way.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float stoppingDistance;
        public float speed = 3.5f;

        private void Update()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude <= step)
            {
                transform.position = destination;
                return;
            }
            transform.position += way.normalized * step;
            if (way.x != 0f || way.z != 0f)
                transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0f, way.z), Vector3.up);
        }
    }
}
