/*
 * Static helpers that deal and mark cards through TitleScript's shared state. NewCardChoices picks
 * two different cards, shuffles each with RandomizeCard, and records the shared image and its slot
 * on each card. The highlight methods then move marker squares using those slots plus one as
 * indexes into the caller's xLocation. CheckDisplay sizes the camera and sets the row heights.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class SharedFunctions : MonoBehaviour
{
    public static void CheckDisplay(int buttonWidth)
    {
        float pixelRatio = 0.01f;//assuming size of original perspect camera
        Camera mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        mainCamera.orthographicSize = (Screen.height / 2f) * pixelRatio;
        // With 600 pixels and 100-pixel buttons, y1 = 1.54 and y2 = -0.04.
        TitleScript.y1 = (((Screen.height * 0.125f) + (buttonWidth*0.75f)) / 100.0f) + 0.04f;
        TitleScript.y2 = (((Screen.height * 0.125f) - (buttonWidth*0.75f)) / 100.0f) - 0.04f;
    }
    
    /// <summary>
    /// This shuffles the card's images without replacement and draws a random permutation of ranks
    /// 0 to n-1; a slot becomes a word when its rank is below numWords. Exactly min(numWords, n)
    /// slots become words: none for pictures only, all for words only, and three when both are on
    /// (3 of 4 slots for n = 4).
    /// </summary>
    public static void RandomizeCard(int cardNum)
    {
        List<string> imgList = new List<string>();
        for(int i = 0; i < TitleScript.numPicsOnCard; i++)
        {
            Location thisLocation = TitleScript.aDeck[cardNum,i];
            imgList.Add(thisLocation.img);
        }
        
        List<int> rndList = new List<int>();
        for(int i = 0; i < TitleScript.numPicsOnCard; i++)
        {
            rndList.Add(i);
        }
        
        for(int i = 0; i < TitleScript.numPicsOnCard; i++)
        {
            int randomIndex = Random.Range(0, imgList.Count);
            string img = imgList[randomIndex];
            imgList.RemoveAt(randomIndex);
            
            randomIndex = Random.Range(0, rndList.Count);
            int rndInt = rndList[randomIndex];
            int numWords = 0;
            if(TitleScript.picsOn && !TitleScript.wordsOn)
                numWords = 0;
            else if(TitleScript.wordsOn && !TitleScript.picsOn)
                numWords = TitleScript.numPicsOnCard;
            else if(TitleScript.picsOn && TitleScript.wordsOn)
                numWords = 3;
            else
                Debug.Log("RandomizeCard error, !picsOn & !wordsOn");
            bool isWord = rndInt < numWords;
            rndList.RemoveAt(randomIndex);
            TitleScript.aDeck[cardNum,i] = new Location(img, isWord);
        }
    }

    /// <summary>
    /// Integer Random.Range excludes its maximum; cardB is redrawn until it differs, so numCards
    /// must be at least 2.
    /// </summary>
    public static void NewCardChoices()
    {
        TitleScript.cardA = Random.Range(0, TitleScript.numCards);
        TitleScript.cardB = TitleScript.cardA;
        while(TitleScript.cardA == TitleScript.cardB)
            TitleScript.cardB = Random.Range(0, TitleScript.numCards);
        
        SharedFunctions.RandomizeCard(TitleScript.cardA);
        SharedFunctions.RandomizeCard(TitleScript.cardB);
        // This compares every pair of slots by parsed integer; when several pairs match, the last
        // one found sets theMatch and the two positions.
        for(int i = 0; i < TitleScript.numPicsOnCard; i++)
        {
            Location imgA = TitleScript.aDeck[TitleScript.cardA, i];
            for(int j = 0; j < TitleScript.numPicsOnCard; j++)
            {
                Location imgB = TitleScript.aDeck[TitleScript.cardB, j];
                if(int.Parse(imgA.img) == int.Parse(imgB.img))
                {
                    TitleScript.theMatch = imgA.img;
                    TitleScript.matchAPosition = i;
                    TitleScript.matchBPosition = j;
                }
            }
        }
        if(TitleScript.theMatch != string.Empty)
            return;
        print("bug here - match not found");
    }
    
    public static void HighlightMatch(GameObject redSquare, GameObject square1, GameObject square2, float[] xLocation)
    {
        // Moves the red square away, then places the two squares over the matching slots on rows
        // y1 and y2.
        redSquare.transform.position = new Vector3(-100, TitleScript.y2, 0);
        square1.transform.position = new Vector3(xLocation[TitleScript.matchAPosition+1], TitleScript.y1, 0);
        square2.transform.position = new Vector3(xLocation[TitleScript.matchBPosition+1], TitleScript.y2, 0);
    }
    
    public static void UnHighlightMatch(GameObject redSquare, GameObject square1, GameObject square2)
    {
        square1.transform.position = new Vector3(-100, TitleScript.y1, 0);
        square2.transform.position = new Vector3(-100, TitleScript.y2, 0);
        redSquare.transform.position = new Vector3(-100, TitleScript.y2, 0);
    }
    
    public static void HighlightWrong(int i, float yPos, GameObject redSquare, float[] xLocation)
    {
        // Marks only the clicked slot; the +1 matches xLocation's unused entry 0.
        redSquare.transform.position = new Vector3(xLocation[i+1], yPos, 0);
    }
        
	public virtual void Start()
	{

	}

    public virtual void Update()
    {
        
    }
}
