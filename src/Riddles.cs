using UnityEngine;

public class Riddles : MonoBehaviour {
	private int choose; //which set of text to choose
	private string [] color1 = new string[1]{"GREEN"};
	private string color2 = "RED";
	private string color3 = "BLUE";
	private string color4 = "WHITE";
	private string color5 = "YELLOW";
	private string color6 = "BLACK";
	private string Randomstr = "PGDX";
	private string color; //the selected colour and corresponding RNG text
	private string ans;//the answer to the questions
	public static string display; //Text to show on the Wire
	public Texture yellowwire;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Picks a colour word, appends the extra letters in Randomstr, and fills display with
	/// characters drawn from that combined string; ans keeps the plain colour word.
	/// </summary>
	private void choosecolor(){

		// choose is fixed at 5 here, so only the YELLOW branch of the switch runs.
		choose = 5;
		// display is static and shared, so it is cleared first to keep an earlier run's letters
		// out of this one.
		display = string.Empty;


		switch (choose) {
			//1.GREEN 9 Length
		case 1:
			//Choose the color and concat with RNG text 
			color = color1+"" + Randomstr;
			ans = "GREEN";

			for(int i = 0; i < 9; i++){

				int element = Random.Range (0,color.Length);
				//choose anyone of the text in the color plus the RNG letters
				display += color[element];
			
			}

			break;

			//RED 7 length
		case 2:
			color = color2+"" + Randomstr;
			ans = "RED";


			for(int i = 0; i < 7; i++){
				
				// Integer Random.Range excludes the upper bound, so element is always a valid
				// index; "RED" plus "PGDX" is 7 characters, giving indices 0 to 6.
				int element = Random.Range (0,color.Length);
				//choose anyone of the text in the color plus the RNG letters
				display += color[element];
			}

			break;

			//BLUE 8 length
		case 3:
			color = color3+"" + Randomstr;
			ans = "BLUE";

			for(int i = 0; i < 8; i++){
				int element = Random.Range (0,color.Length);
				//choose anyone of the text in the color plus the RNG letters
				display += color[element];
			}

			break;

			//WHITE 9 length
		case 4:
			color = color4+"" + Randomstr;
			ans = "WHITE";
			for(int i = 0; i < 9; i++){
				int element = Random.Range (0,color.Length);
				//choose anyone of the text in the color plus the RNG letters
				display += color[element];
			}

			break;

			//YELLOW 10 length
		case 5:
			color = color5 +""+ Randomstr;
			ans = "YELLOW";
			for(int i = 0; i < 10; i++){
				int element = Random.Range (0,color.Length);
				display += color[element];
			}
		
			break;

			//BLACK 9 length
		case 6:
			color = color5 + ""+Randomstr;
			ans = "BLACK";
			for(int i = 0; i < 9; i++){
				int element = Random.Range (0,color.Length);
			}

			break;
		}

		print (ans);
		print (display);

	}

	private void reshuffle (string texts){
	}

	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),yellowwire))
		{
			// Invoke finds the method by name after 0.2 s, so renaming choosecolor breaks this
			// without a compile error; every click queues another call.
			Invoke("choosecolor",0.2f);

		}
	}
}
