// Stand-in for the Unity engine's UI and navigation, not the engine: an Image keeps its sprite, a
// Text its text, and a NavMeshAgent moves straight toward its destination (no navigation mesh).
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.AI {
	public class NavMeshAgent : Behaviour {
		public float speed;
		Vector3 destination;
		bool moving;

		public bool SetDestination (Vector3 target) {
			destination = target;
			moving = true;
			return true;
		}

		void Update () {
			float left = Vector3.Distance(destination, transform.position);
			if (!moving || left == 0) return;
			transform.position = left <= speed * Time.deltaTime ? destination : transform.position + (destination - transform.position).normalized * speed * Time.deltaTime;
		}
	}
}
