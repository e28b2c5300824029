using UnityEngine;

namespace EpicToonFX
{
	public class ETFXRotation : MonoBehaviour
	{
		public enum spaceEnum
		{
			Local,
			World
		}

		/// <summary>
		/// Axis to rotate by and per second
		/// </summary>
		[Header("Rotate axises by degrees per second")]
		public Vector3 rotateVector = Vector3.zero;
		/// <summary>
		/// Select transformation space
		/// </summary>
		public spaceEnum rotateSpace;

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{
			//Rotate by Time.deltaTime
			//Check for transform selection
			if (rotateSpace == spaceEnum.Local)
			{
				//Rotate by axis
				transform.Rotate(rotateVector * Time.deltaTime);
			}

			if (rotateSpace == spaceEnum.World)
			{
				//Rotate by axis
				transform.Rotate(rotateVector * Time.deltaTime, Space.World);
			}
		}
	}
}
