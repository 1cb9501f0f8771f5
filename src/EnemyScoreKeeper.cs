using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

[Serializable]
public class EnemyScoreKeeper : MonoBehaviour{

		public Text scoreText; 	// Define the text used to display the score

		int score; 		// The score variable keeps track of how many enemies you destroyed
	
		/// <summary>
		/// Each call adds one point and persists the total under the Score key so the GameOver
		/// scene can read it.
		/// </summary>
		public virtual  void EnemyDown () { 		// Call this function to add points

			score ++; 		// Add one point for each ememy destroyed
			PlayerPrefs.SetInt("Score", score); 		// Set the Score index of the PlayerPrefs
			scoreText.text = "Score: " + score; 		// Display the Score in the score text
	
			}
		
		public virtual  void GameOver (){ 		// This function is called when the player is destroyed

			// The scene named GameOver must be in the build settings.
			SceneManager.LoadScene ("GameOver"); 		// Load the Game Over scene		
			}
		
		public virtual  void Main (){
	}
}
