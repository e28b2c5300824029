using UnityEngine;

namespace EpicToonFX
{
	public class ETFXLightFade : MonoBehaviour
	{
		[Header("Seconds to dim the light")]
		public float life = 0.2f; //Life of light

		public bool killAfterLife = true;
		private Light li;

		/// <summary>
		/// The initial intensity of the light
		/// </summary> 
		private float initIntensity;

		// Use this for initialization
		void Start()
		{
			//Check for light component and assign it
			if (gameObject.GetComponent<Light>())
			{
				//Assign light
				li = gameObject.GetComponent<Light>();
				//initiate inital intensity to make sure light will not dim below or exceed initial intensity
				initIntensity = li.intensity;
			}
			else
			{
				//No light attatched, send message
				print("No light object found on " + gameObject.name);
			}

		}

		// Update is called once per frame
		void Update()
		{
			//Dim the light by time
			if(gameObject.GetComponent<Light>())
			{
				li.intensity -= initIntensity * (Time.deltaTime / life);

				if (killAfterLife && li.intensity <= 0.0f)
				{
					Destroy(gameObject.GetComponent<Light>());
				}
			}
		}
	}
}
