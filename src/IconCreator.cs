/*
 * Captures each child of the Content object as a separate PNG named after that child, written to
 * an Icons folder under the desktop. A button drawn by OnGUI starts a coroutine that shows one
 * child per frame and starts a screen capture for it. The button is hidden during the run so it
 * stays out of the images.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class IconCreator : MonoBehaviour 
{
	public bool     AutoDirectoryOpen = true;

	private Transform mContent;
	private GameObject[] mContentObject;
	private string mPath;
	private bool mRenderUI = true;

	void Awake()
	{
		mContent = transform.Find("Content");
		mContentObject = new GameObject[mContent.childCount];
		mPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "/" + Application.productName + "/Icons";
		InitObjects();
	}

	void InitObjects()
	{
		for (int i=0; i<mContentObject.Length; i++)
		{
			mContentObject[i] = mContent.GetChild(i).gameObject;
			mContentObject[i].SetActive(false);
		}
	}

    void OnGUI()
    {
		if (!mRenderUI) return;

        GUILayout.BeginArea(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 50, 200, 100));
		
		Color defColor = GUI.backgroundColor;
		Color customColor = new Color(0.8f, 0.8f, 1f, 1f);
		GUI.backgroundColor = customColor;
		GUI.color = customColor;
		
		if (GUILayout.Button("Create Icons", GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))    
		{
	       StartCoroutine(StartCreateIcons());
		}

		GUI.backgroundColor = defColor;
        
		GUILayout.EndArea();
    }
	
	private IEnumerator StartCreateIcons()
    {
		mRenderUI = false;
		int counter = 0;
	    while (counter < mContentObject.Length)
		{
			// Each pass shows only the current child and hides the others, so three children take
			// three frames, with one capture each.
			yield return new WaitForEndOfFrame();
			for (int i=0; i<mContentObject.Length; i++)
			{
				mContentObject[i].gameObject.SetActive((i == counter));
				if (i == counter) StartCoroutine(CreateSingleIcon(mContentObject[i].name));
			}
			counter++;
	    }
		// The last capture runs at the end of the next frame; the button comes back after it.
		yield return new WaitForEndOfFrame();
		mRenderUI = true;
		if (AutoDirectoryOpen)
		{
			System.Diagnostics.Process.Start(mPath);
		}
	}
	
	private IEnumerator CreateSingleIcon(string name)
    {
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
		
		// Read screen contents into the texture
		yield return new WaitForEndOfFrame();
		// ReadPixels copies from the active render target, which holds the finished frame only
		// after the end-of-frame wait.
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();       

		// Encode texture into PNG
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		
		if (!Directory.Exists(mPath))
		{
			Directory.CreateDirectory(mPath);
		}
		// An existing file with the same child name is overwritten.
		File.WriteAllBytes(mPath + "/" + name + ".png", bytes);
	}
}
