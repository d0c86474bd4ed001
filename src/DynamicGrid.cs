/*
 * Downloads a JSON config at start and, once it arrives, fills this object's grid with one button
 * per entry in its "more_game" array. Each button's image is loaded by a separate download, and
 * clicking the button opens that entry's link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class DynamicGrid : MonoBehaviour
{
    public int col;
    public int row;
    public GameObject itemGo;
    // Where the more-games config is downloaded from.
    public string url = "http://203.0.113.10/configMoreGame.txt";

   
	// Use this for initialization

	void Start () {
        WWW request = new WWW(url);
        StartCoroutine(WaitForRequest(request));
        
    }
    IEnumerator WaitForRequest(WWW www)
    {

        // Suspends the coroutine until the download has finished.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.data);
            ParseJson(www.data);


        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }

    void ParseJson(string strJson){
        Debug.Log("x laf : " +strJson);
        var dataJson = JSON.Parse(strJson);

        RectTransform rect = gameObject.GetComponent<RectTransform>();
        GridLayoutGroup grid = gameObject.GetComponent<GridLayoutGroup>();
 

        JSONArray lstGame = dataJson["more_game"].AsArray;

        for (int i = 0; i < lstGame.Count; i++)
        {
            var game = lstGame[i];


            // The item is created as a child of the grid, so the GridLayoutGroup lays it out.
            GameObject gameObjectLoop = Instantiate(itemGo, grid.transform);
            gameObjectLoop.transform.localScale = new Vector3(1, 1, 1);  
            Button getBtnGame = gameObjectLoop.GetComponent<Button>();


            Debug.Log("Duwx lieu la "+game["name"]);
            string nameGame = game["name"];
            string linkGame = game["link"];
            string imageGame = game["image"];

            Debug.Log("URL IMAGE " + imageGame);
            StartCoroutine(GetImage(imageGame, gameObjectLoop.GetComponent<Image>()));
            // Copies i so each listener captures its own index rather than the single shared loop
            // variable.
            int index = i;
            getBtnGame.onClick.AddListener(() => myFunctionForOnClickEvent(linkGame, index));
        }
    }


    IEnumerator GetImage(string imageUrl, Image image)
    {

        WWW www = new WWW(imageUrl);
        yield return www;
        // The sprite spans the whole downloaded texture, with its pivot at the bottom-left corner
        // (0,0).
        image.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
    }
    void myFunctionForOnClickEvent(string link, int index)
    {
       
        print("CLIC " + link +", "+index);
        // Hands the link to the platform to open.
        Application.OpenURL(link);

    }



}
