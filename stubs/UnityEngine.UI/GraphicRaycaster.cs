// Stand-in for the Unity engine's UI raycaster (UnityEngine.UI): only the blocking setting that
// src/ sets. The engine is the host and no registry serves it.
namespace UnityEngine.UI
{
	public class GraphicRaycaster : Behaviour
	{
		public enum BlockingObjects { None, TwoD, ThreeD, All }
		public BlockingObjects blockingObjects;
	}
}
