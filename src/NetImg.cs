/*
 * Shows an optional remote banner. Start fetches a small XML file and takes its first img and url
 * entries. Only when the image name is non-empty does it reveal the board and download the picture
 * in the Load coroutine. Update opens the url when a tap lands on a collider tagged adBtn and the
 * url is an http or https address.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;


public class NetImg : MonoBehaviour
{
    string imgPath = string.Empty;
    string urlPath = string.Empty;
    // Start is called before the first frame update
    void Start()
    {
        getImg();

    }
    void getImg () {
        GameObject bord = GameObject.Find("kannban");
        bord.SetActive(false);
        string url = "http://game-host.example/boxing/xml/img.xml";
        XmlDocument xmldoc = new XmlDocument ();
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        // XmlReader.Create with a URL reads synchronously, so Start blocks until the file arrives;
        // DTDs are ignored rather than processed.
        using (XmlReader reader = XmlReader.Create(url, settings)) {
            xmldoc.Load (reader);
        }
        XmlNodeList nodeList1 = xmldoc.GetElementsByTagName ("img");
        XmlNodeList nodeList2 = xmldoc.GetElementsByTagName ("url");
        // Expects at least one img and one url element; only the first of each is used.
        imgPath = nodeList1 [0].InnerText;
        urlPath = nodeList2 [0].InnerText;

        if(imgPath != string.Empty){
            bord.SetActive(true);
            StartCoroutine ("Load");
        }
    }

    IEnumerator Load(){
        imgPath = "http://game-host.example/boxing/xml/img/" + imgPath;
        using (WWW www = new WWW (imgPath)) {
            yield return www;
            Texture2D tex = www.texture;
            // The rectangle covers the whole texture, and the pivot (0,0) anchors the sprite at
            // its bottom-left corner.
            Sprite texture_sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.0f, 0.0f));
            GameObject img = GameObject.Find ("text");
            img.GetComponent<SpriteRenderer>().sprite = texture_sprite;
    	}
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Vector2 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D collition2d = Physics2D.OverlapPoint(tapPoint);

            if (collition2d != null && collition2d.tag == "adBtn" && urlPath != string.Empty && IsWebUrl(urlPath))
            {
                Application.OpenURL(urlPath.Trim());                   
            }
        }
    }

    private static bool IsWebUrl(string value)
    {
        System.Uri uri;
        // Surrounding spaces pass after trimming, while relative paths and other schemes such as
        // ftp return false.
        if (!System.Uri.TryCreate(value.Trim(), System.UriKind.Absolute, out uri)) {
            return false;
        }
        return uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps;
    }
}
