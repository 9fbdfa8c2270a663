// Stand-in for the on-screen joystick package's CnInputManager: the joystick's axis is read from
// the host's input axis of the same name.
namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis (string axisName)
		{
			return UnityEngine.Input.GetAxis (axisName);
		}
	}
}
