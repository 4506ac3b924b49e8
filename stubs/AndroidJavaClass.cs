// Stand-in for the engine's Java bridge (UnityEngine.AndroidJavaClass): prints the static call that it is given.
namespace UnityEngine
{
	public class AndroidJavaClass
	{
		string className;

		public AndroidJavaClass (string className)
		{
			this.className = className;
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Debug.Log (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
	}
}
