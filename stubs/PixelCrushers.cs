// Plain stand-in for the Pixel Crushers save system's Saver base class.
using UnityEngine;

namespace PixelCrushers
{
	public abstract class Saver : MonoBehaviour
	{
		public abstract string RecordData();
		public abstract void ApplyData(string s);
	}
}
