/*
 * Shows an integer as digit images. SujiSTS writes the decimal digits, least significant first,
 * into SUJI[1] to SUJI[Counts] and hides slots the number does not reach. ComPower calls it every
 * physics step with its speed figure, and hyouki simply forwards to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SujiApp : MonoBehaviour {
    public Texture2D guiTime1;
    public Texture2D guiTime2;
    public Texture2D guiTime3;
    public Texture2D guiTime4;
    public Texture2D guiTime5;
    public Texture2D guiTime6;
    public Texture2D guiTime7;
    public Texture2D guiTime8;
    public Texture2D guiTime9;
    public Texture2D guiTime0;
    public GameObject[] SUJI;

    public int Counts = 0;
    public int Score = 0;

	public void SujiSTS(int a){
		string Scores = a.ToString();

		// Example with Counts 3 and a = 75: slot 1 gets 5, slot 2 gets 7, and slot 3 is hidden
		// because "75" has only two characters. SUJI[0] is never touched, so SUJI needs Counts + 1
		// entries.
		for (int i = 1; i <= Counts; i++){
			if (Scores.Length > i - 1){
                // A negative value puts "-" into the string, and int.Parse throws FormatException
                // on that character.
                int digit = int.Parse(Scores.Substring(Scores.Length - i, 1));
				setSprite(SUJI[i], digit);
				SUJI[i].SetActive(true);
			}else{
				SUJI[i].SetActive(false);
			}
		}
	}
		
    private void setSprite(GameObject objGameTime, int num)
    {
		objGameTime.GetComponent<RawImage>().texture = getTexture2D(num);
    }

    /// <summary>
    /// Maps 0 to 9 onto the ten texture fields; any other value returns null.
    /// </summary>
    private Texture2D getTexture2D(int num)
    {
        Texture2D img = null;

        switch (num)
        {
            case 1:
                img = guiTime1;
                break;

            case 2:
                img = guiTime2;
                break;

            case 3:
                img = guiTime3;
                break;

            case 4:
                img = guiTime4;
                break;

            case 5:
                img = guiTime5;
                break;

            case 6:
                img = guiTime6;
                break;

            case 7:
                img = guiTime7;
                break;

            case 8:
                img = guiTime8;
                break;

            case 9:
                img = guiTime9;
                break;

            case 0:
                img = guiTime0;
                break;

            default:
                break;
        }
        
        return img;
    }

	public void hyouki(int a){
		SujiSTS (a);
	}
}
