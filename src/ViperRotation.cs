/*
 * Toggles the wiper animations on each call: an even call count plays every Animation in both
 * arrays, and an odd count stops them.
 */
using UnityEngine;

public class ViperRotation : MonoBehaviour {
	public GameObject[] viper;
	public GameObject[] viper1;
	public int count;
	public int i;

	public void playanimation()
	{
		// The first call makes count 1, which is odd, so it stops; the second call plays.
		count++;
		if (count%2==0) {
			Debug.Log("animation Playing");
			
			for (i=0;i<viper.Length;i++)
			{
				viper[i].GetComponent<Animation>().Play();
				
			}	
			
			for (i=0;i<viper1.Length;i++)
			{
				viper1[i].GetComponent<Animation>().Play();
				
			}	
		}
		else
		{
			
			for (i=0;i<viper.Length;i++)
			{
				viper[i].GetComponent<Animation>().Stop();
				
			}
			
			for (i=0;i<viper1.Length;i++)
			{
				viper1[i].GetComponent<Animation>().Stop();
				
			}
			
			Debug.Log("animation Stoped");
		}
		
		
	}
}
