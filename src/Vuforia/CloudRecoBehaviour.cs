using UnityEngine;

namespace Vuforia
{
		/// <summary>
		/// A custom handler that implements the CloudRecoAbstractBehaviour interface.
		/// </summary>
		public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
		{

		}
}
