/*
 * Builds a 20-letter string of random capital letters on start, then logs it and one fresh random
 * letter every frame.
 */
using UnityEngine;

public class WordsPuzzle : MonoBehaviour {

	private string Word;
	private string[] Alphabet = new string[26] {"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
	// Use this for initialization
	void Start () {
		for(int i = 0; i < 20; i++){
			// The integer Random.Range excludes its upper bound, giving indexes 0 to 25.
			int Element = Random.Range (0,Alphabet.Length);

			Word += Alphabet [Element];
		}
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (Word);
		Debug.Log (Alphabet [Random.Range (0, Alphabet.Length)]);
	}

	void OnGUI(){
	}
}
