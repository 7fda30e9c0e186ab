/*
 * Keeps a catalogue of scene backgrounds and switches the main camera and a full-screen UI image
 * between solid colours, skybox materials, bundled sprites and an image file picked from the
 * device gallery. A Load method for a subject sets the default background and registers entries
 * through AddBackground into three index-aligned lists. CreateBackgroundButtons then derives
 * per-type resource name lists and asks the GUI manager for buttons, and BackgroundChange later
 * uses a per-type index into those lists to load assets from Resources. Type codes are shared
 * throughout: 0 solid colour, 1 bundled sprite, 2 tinted skybox, 3 skybox material, 5 image file.
 * The remaining methods move, zoom, stretch and rotate the full-screen image by editing its
 * RectTransform offsets, and store or restore that layout and the chosen background.
 */
using System.IO;
using SA.CrossPlatform.App;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SA.Foundation.Templates;


public class BackgroundControl : MonoBehaviour
{
	/// <summary>
	/// backgroundType, backgroundName and backgroundCreditSlug grow together in AddBackground, so
	/// index i in each describes the same entry; _nameID in BackgroundChange and the loop index in
	/// AddCreditButtons point into these lists.
	/// </summary>
	private List<int> backgroundType = new List<int>();
	private List<string> backgroundName = new List<string>();
	private List<string> backgroundCreditSlug = new List<string>();

	/// <summary>
	/// Both slug lists are filled only by CreateBackgroundButtons and are indexed by the per-type
	/// backgroundID, not by position in backgroundCreditSlug, so buttons must be created before a
	/// type 1 or type 3 background can load.
	/// </summary>
	private List<string> backgroundImageSlug = new List<string>();  // Stores list of images to use for off-the-shelf sprite backgrounds
	private List<string> backgroundMaterialSlug = new List<string>(); // Stores list of materials to use for Skyboxes

	public Camera backgroundCam;

	public Skybox camSkybox;

	public RectTransform img_fullscreenBackgroundRectTransform;
	public Image img_fullscreenBackgroundImage;

	public Image img_deskbackgroundscene_envelope;
	public Material skyboxCustomColor;

	private Sprite backgroundSprites;
	private Sprite backgroundCustomImages;
	private Material backgroundSkyboxes;

	/// <summary>
	/// Hold the custom image; they are dropped and rebuilt only when BackgroundChange sees a picked
	/// path that differs from loadedImagePath.
	/// </summary>
	private Texture2D loadedTexture;
	private Sprite loadedSprite;
	private float customImageSizeRatio;
	private float screenRectRatio;
	private float customImageInverseRatio;
	private float screenRectWidth;
	private float screenRectHeight;

	private string possiblePath = "";

	/// <summary>
	/// Per-type counters used as button IDs in CreateBackgroundButtons; indexName advances for
	/// every entry, so it always equals the entry's position in backgroundName.
	/// </summary>
	private int indexCustomImage;
	private int indexImage;
	private int indexSkyBox;
	private int indexName;

	private string tempThumbUrl;
	
	/// <summary>
	/// Saved layout of the full-screen image, written to the rect by ApplySavedSize.
	/// </summary>
	private float backgroundImageOffsetMinX = 0f;
	private float backgroundImageOffsetMinY = 0f;
	private float backgroundImageOffsetMaxX = 0f;
	private float backgroundImageOffsetMaxY = 0f;
	
	/// <summary>
	/// Updated by BackgroundChange and the setters; SetBackgroundColorForScreenshot leaves them
	/// alone, so ApplyBackgroundSettings can bring the chosen background back afterwards.
	/// </summary>
	private int currentBackgroundType = 0;
	private int currentBackgroundID = 0;


	/// <summary>
	/// pickedImagePath is the file wanted, loadedImagePath the file currently held in
	/// loadedTexture; they start different, so the first real pick always loads.
	/// </summary>
	private string pickedImagePath = "";
	private string loadedImagePath = "none";

	/// <summary>
	/// Stay at 512 until a texture has been read; SetCustomImageSizeBasedOnDimensions fits the rect
	/// from these values.
	/// </summary>
	private int loadedImageWidth = 512;
	private int loadedImageHeight = 512;

	private int totalImage;
	private int totalCustomImage;
	private int totalSkyBox;

	/// <summary>
	/// backgroundSolidColor is used by type 0 with ID 3; the sky and ground colours tint the type 2
	/// skybox.
	/// </summary>
	public Color backgroundSolidColor = new Color(0.5f, 0.75f, 0.9f, 1);
	public Color backgroundSkyColor = new Color(0.5f, 0.5f, 0.5f, 1);
	public Color backgroundGroundColor = new Color (0.36f, 0.35f, 0.34f, 1);


	private bool slugIsInList;
	/// <summary>
	/// Cleared when a pick starts and set on the first usable result, so the gallery callback acts
	/// at most once per request.
	/// </summary>
	private bool pickedAnImage = true;
	private bool imagePickerDisabledOnAndroid = false;

	/// <summary>
	/// previousAspectRatio is the fallback ZoomRect uses when the measured ratio comes out as 0.
	/// </summary>
	private float aspectRatio;
	private float previousAspectRatio;

	/// <summary>
	/// Set by AddCreditButtons just before BackgroundCredit runs and read back by credit_add, so
	/// the three calls must stay in that order.
	/// </summary>
	private string tempCreditSlug;
	private string tempCreditName;
	private int tempCreditIndex;

	public int GetCurrentBackgroundType()
	{
		return currentBackgroundType;
	}

	public int GetCurrentBackgroundID()
	{
		return currentBackgroundID;
	}

	public string GetCustomImageURL()
	{
		return loadedImagePath;
	}

	/// <summary>
	/// Only stores the path; the file is read later, when BackgroundChange runs with type 5, for
	/// example through ApplyBackgroundSettings.
	/// </summary>
	public void LoadSavedCustomBackgroundURL(string _urltoLoad)
	{
		pickedImagePath = _urltoLoad;
	}

	public void LoadSavedBackgroundImageOffset(float minx, float miny, float maxx, float maxy)
	{
		backgroundImageOffsetMinX = minx;
		backgroundImageOffsetMinY = miny;
		backgroundImageOffsetMaxX = maxx;
		backgroundImageOffsetMaxY = maxy;
	}

	/// <summary>
	/// Same effect as SetBackground; nothing on screen changes until ApplyBackgroundSettings runs.
	/// </summary>
	public void LoadSavedBackgroundTypeID(int _type, int _id)
	{
		currentBackgroundType = _type;
		currentBackgroundID = _id;
	}

	public void SetBackground(int _backgroundtype, int _backgroundID)
	{
		currentBackgroundType = _backgroundtype;
		currentBackgroundID = _backgroundID;
	}

	/// <summary>
	/// Re-applies the stored type and ID with name index 0 and no message. A custom image that
	/// loads fresh refits the rect, so ApplySavedSize has to run after this to keep the saved
	/// offsets.
	/// </summary>
	public void ApplyBackgroundSettings()
	{
		BackgroundChange(currentBackgroundType, currentBackgroundID, 0, false);
	}
	
	public void ApplySavedSize()
	{
		LoadRect(img_fullscreenBackgroundRectTransform, backgroundImageOffsetMinX, backgroundImageOffsetMinY, backgroundImageOffsetMaxX, backgroundImageOffsetMaxY);
	}
	
	/// <summary>
	/// Ignores a slug that is already registered, so running LoadTypicalBackgrounds twice still
	/// leaves seven entries; the per-type totals count new entries only.
	/// </summary>
	public void AddBackground(int _bType, string _bSlug, string _bName)
	{
		slugIsInList = false;
		
		for(int i = 0; i < backgroundCreditSlug.Count; i++)
		{
			if(backgroundCreditSlug[i] == _bSlug)
			{
				slugIsInList = true;
				break;
			}
		}

		if(!slugIsInList)
		{
			if(_bType == 5)
			{
				totalCustomImage++;
			}
			if(_bType == 1)
			{
				totalImage++;
			}
			if(_bType == 3)
			{
				totalSkyBox++;
			}
			backgroundName.Add(_bName);
			backgroundType.Add(_bType);
			backgroundCreditSlug.Add(_bSlug);
		}

	}

	/// <summary>
	/// Walks every entry in registration order, builds each one's thumbnail path and resource name
	/// from its slug and asks the GUI manager for a button, passing the per-type index as the ID
	/// and indexName as the name index. A type 5 entry also switches on
	/// GlobalInfo.uses_background_image_from_file.
	/// </summary>
	public void CreateBackgroundButtons()
	{

		GameLoop.persistant.guiManager.InitializeBackground();


		for(int i = 0; i < backgroundCreditSlug.Count; i++)
		{
			tempThumbUrl = "Backgrounds/Thumbs/thumb_img_" + backgroundCreditSlug[i];



			if(backgroundType[i] == 5)
			{
				GlobalInfo.uses_background_image_from_file = true; // use the feature for saving a custom picture as the background
				
				totalCustomImage++;


				tempThumbUrl = "Backgrounds/Thumbs/thumb_img_" + backgroundCreditSlug[i];
				GameLoop.persistant.guiManager.AddBackgroundButton(backgroundType[i], indexCustomImage, indexName, tempThumbUrl);

				indexCustomImage++;
			}
			if(backgroundType[i] == 1)
			{
				backgroundImageSlug.Add("img_background_" + backgroundCreditSlug[i]);

				tempThumbUrl = "Backgrounds/Thumbs/thumb_img_" + backgroundCreditSlug[i];
				GameLoop.persistant.guiManager.AddBackgroundButton(backgroundType[i], indexImage, indexName, tempThumbUrl);

				indexImage++;

			}
			
			if(backgroundType[i] == 3)
			{
				backgroundMaterialSlug.Add("skybox_" + backgroundCreditSlug[i]);



				// The first three skybox entries get material names but no button; after
				// LoadTypicalBackgrounds these are basic_blue, basic_grass and basic_sand at
				// indices 0 to 2, so only a fourth skybox would be offered.
				if(indexSkyBox > 2)
				{
					tempThumbUrl = "Backgrounds/Thumbs/thumb_skybox_" + backgroundCreditSlug[i];		
					GameLoop.persistant.guiManager.AddBackgroundButton(backgroundType[i], indexSkyBox, indexName, tempThumbUrl);
				}

				indexSkyBox++;
				
			}

			indexName++;

		}
	
	}

	/// <summary>
	/// Requests one image from the gallery service at width 1024 and handles the answer in a
	/// callback. A usable path is stored and shown at once through BackgroundChange with type 5; a
	/// failed request only logs the error.
	/// </summary>
	public void PickImage()
	{
		imagePickerDisabledOnAndroid = false;

		Debug.Log("IMAGE PICKER ATTEMPT. Enabled on android: " + imagePickerDisabledOnAndroid);



		pickedAnImage = false;

		if (!imagePickerDisabledOnAndroid) {

			// ALERT SPECIAL INSTRUCTIONS FOR DEVICES THAT HAVE UNITY PICKER ISSUES
			GameLoop.persistant.SetSelectionInfoMessage("Press Back if it doesn't work. ");


			// OPEN THE GALLERY AND GET THE PATH OF THE PICKED PICTURE
			UM_iGalleryService galleryService = UM_Application.GalleryService;

			int imagewidth = 1024;

			galleryService.PickImage (imagewidth, delegate (UM_MediaResult result) {
				if (result.IsSucceeded) {
					// Operation succeeded
					UM_Media image = result.Media;
					if (!pickedAnImage) {

						// An empty path leaves the current background and pickedImagePath
						// unchanged and just reports the failure.
						if (image.Path != "") {
							
							GameLoop.persistant.SetSelectionInfoMessage("Picture Selected");	
							
							pickedImagePath = image.Path;
							pickedAnImage = true;

							BackgroundChange(5, 0, 0, false);

						} else {
							
							GameLoop.persistant.SetSelectionInfoMessage("Didn't work.. :(");	
							
						}


					}

				} else {
					// Operation failed
					Debug.Log ("failed to pick an image: " + result.Error.FullMessage);
				}
				return;
			});

		} else {
			
			GameLoop.persistant.SetSelectionInfoMessage("Image Picker Disabled For Now :(");	

		}
		

	}


	/// <summary>
	/// Returns null when the file is missing, so a caller must check the result before passing it
	/// to ConvertTextureToSprite, which reads its width at once.
	/// </summary>
	public Texture2D LoadTextureFromPath(string filePath)
	{
		Texture2D Tex2D = null;
		if (File.Exists(filePath))
		{
			byte[] FileData = File.ReadAllBytes(filePath);
			Tex2D = new Texture2D(2, 2);           // Create new "empty" texture
			Tex2D.LoadImage(FileData);           // Load the imagedata into the texture (size is set automatically)
		}
		return Tex2D;                     // Return null if the file does not exist
	}

	/// <summary>
	/// Records the texture size for later fitting and wraps the whole texture in a centre-pivoted
	/// sprite at 100 pixels per unit.
	/// </summary>
	public void ConvertTextureToSprite(Texture2D _tex)
	{
		loadedImageWidth = _tex.width;
		loadedImageHeight = _tex.height;

		Debug.Log("Width: " + loadedImageWidth + " Height: " + loadedImageHeight);

		loadedSprite = Sprite.Create(_tex, new Rect(0.0f, 0.0f, _tex.width, _tex.height), new Vector2(0.5f, 0.5f), 100.0f);

	}

	/// <summary>
	/// Zeroes the offsets so the rect takes its size from its anchors alone, then grows one axis so
	/// the image covers the rect at its own proportions. Example: a 1000x2000 image on a 1080x1920
	/// rect gives ratio 2.0 against 1.78, so the height change is (1920 - 1080 * 2) / 2 = -120 and
	/// the rect grows to 2160 high.
	/// </summary>
	public void SetCustomImageSizeBasedOnDimensions()
	{
		customImageSizeRatio = (float)loadedImageHeight / (float)loadedImageWidth;

		SetRect(img_fullscreenBackgroundRectTransform, 0, 0, 0, 0);

		screenRectWidth = img_fullscreenBackgroundRectTransform.rect.width;
		screenRectHeight = img_fullscreenBackgroundRectTransform.rect.height;

		screenRectRatio = screenRectHeight / screenRectWidth;

		// A taller image than the rect grows the height; otherwise the width grows. For a
		// 2000x1000 image on the same rect the change is (1080 - 1920 * 2) / 2 = -1380, widening
		// the rect to 3840.
		if(customImageSizeRatio > screenRectRatio)
		{
			StretchRectHeight(img_fullscreenBackgroundRectTransform, (screenRectHeight - (screenRectWidth * customImageSizeRatio)) / 2);
		}
		else
		{
			customImageInverseRatio = (float) loadedImageWidth / (float)loadedImageHeight;
			StretchRectWidth(img_fullscreenBackgroundRectTransform, (screenRectWidth - (screenRectHeight * customImageInverseRatio)) / 2);
		}
	}

	public RectTransform GetRectangle()
	{
		return img_fullscreenBackgroundRectTransform;
	}



	/// <summary>
	/// Shows the desk scene sprite instead of the full-screen image, with the main camera clearing
	/// depth only so the background camera's output stays visible.
	/// </summary>
	public void set_showcase_background()
	{
		camSkybox.enabled = false;
		Camera.main.clearFlags = CameraClearFlags.Depth;
		backgroundCam.enabled = true;
		img_fullscreenBackgroundRectTransform.gameObject.SetActive(false);
		img_deskbackgroundscene_envelope.gameObject.SetActive(true);
		img_deskbackgroundscene_envelope.GetComponent<Image>().sprite = GameLoop.persistant.GetDeskBackgroundSceneSprite();

	}

	/// <summary>
	/// Shifts the image against the sign of the input, scaled by 0.6.
	/// </summary>
	public void BackgroundPosition(float xChange, float yChange)
	{
		MoveRect(img_fullscreenBackgroundRectTransform, -xChange * 0.6f, -yChange * 0.6f);
	}

	/// <summary>
	/// Positive input shrinks the image and negative input enlarges it, through ZoomRect at half
	/// strength.
	/// </summary>
	public void BackgroundScale(float xChange)
	{
		ZoomRect(img_fullscreenBackgroundRectTransform, xChange * 0.5f);
	}
	/// <summary>
	/// StretchRectWidth narrows for a positive change, so the negation makes positive input widen
	/// the image by 1.1 times the input.
	/// </summary>
	public void BackgroundStretch(float yChange)
	{
		StretchRectWidth(img_fullscreenBackgroundRectTransform, -yChange * 0.55f);
	}
	/// <summary>
	/// Turns the image about the screen axis by 0.02 degrees per unit of input.
	/// </summary>
	public void BackgroundRotate(float xChange)
	{
		img_fullscreenBackgroundRectTransform.transform.Rotate(0, 0, xChange*0.02f);
	}


	public void BackgroundRotate90()
	{
		img_fullscreenBackgroundRectTransform.transform.Rotate(0, 0, 90f);

	}


	/// <summary>
	/// Clears every rotation added by BackgroundRotate and BackgroundRotate90.
	/// </summary>
	public void BackgroundSetRotation()
	{
		img_fullscreenBackgroundRectTransform.transform.rotation = Quaternion.identity;

	}
	
	public void BackgroundSetToScreenSize()
	{
		if(currentBackgroundID == 0 && GlobalInfo.uses_background_image_from_file)
		{
			BackgroundSetSizeToSpriteSize();
		}
	}


	/// <summary>
	/// Undoes rotation, then refits a custom image to its own proportions or zeroes the offsets of
	/// a bundled sprite; other types keep their offsets.
	/// </summary>
	public void BackgroundReset()
	{
		BackgroundSetRotation();
		
		if(currentBackgroundType == 5)
		{
			SetCustomImageSizeBasedOnDimensions();
		}
		if(currentBackgroundType == 1)
		{
			SetRect(img_fullscreenBackgroundRectTransform, 0, 0, 0, 0);
		}

	}
	
	public void BackgroundSetSizeToSpriteSize()
	{
		
	}


	/// <summary>
	/// Adds the same vector to both corners, so the rect moves without changing size.
	/// </summary>
	public void MoveRect(RectTransform trs, float xchange, float ychange){
		
		trs.offsetMin += new Vector2(xchange, ychange);
		trs.offsetMax += new Vector2(xchange, ychange);
		
	}
	
	/// <summary>
	/// A positive change pulls both side edges inward, narrowing the rect by twice the change.
	/// </summary>
	public void StretchRectWidth(RectTransform trs, float change){
		
		trs.offsetMin += new Vector2(change, 0);
		trs.offsetMax += new Vector2(-change, 0);
		
	}
	
	/// <summary>
	/// Same as StretchRectWidth on the vertical axis: a positive change lowers the height by twice
	/// the change.
	/// </summary>
	public void StretchRectHeight(RectTransform trs, float change){
		
		trs.offsetMin += new Vector2(0, change);
		trs.offsetMax += new Vector2(0, -change);
		
	}

	/// <summary>
	/// Moves both axes toward the centre, scaling the vertical step by height over width so the
	/// proportions hold. Example: a 1000x2000 rect with change 10 gets ratio 2, losing 20 in width
	/// and 40 in height. With zero width the ratio from the last call is reused.
	/// </summary>
	public void ZoomRect(RectTransform trs, float change){
		
		if (trs.rect.width != 0)
		{
			aspectRatio = trs.rect.height / trs.rect.width;
			
			if (aspectRatio == 0)
			{
				Debug.Log("Aspect Ratio is 0!");
				aspectRatio = previousAspectRatio;
			}
		}

		trs.offsetMin += new Vector2(change, change * aspectRatio);
		trs.offsetMax += new Vector2(-change, -change * aspectRatio);

		previousAspectRatio = aspectRatio;
		
	}

	/// <summary>
	/// Writes raw offsets as given, unlike SetRect, which treats its arguments as insets from each
	/// edge.
	/// </summary>
	public void LoadRect(RectTransform trs, float minx, float miny, float maxx, float maxy){
		
		trs.offsetMin = new Vector2(minx, miny);
		trs.offsetMax = new Vector2(maxx, maxy);
	}
	
	/// <summary>
	/// Positive values inset each edge from the anchors; the maximum corner is negated because its
	/// offsets point outward. Note the parameter order: left, right, top, bottom.
	/// </summary>
	public void SetRect(RectTransform trs, float left, float right, float top, float bottom)
	{
		trs.offsetMin = new Vector2(left, bottom);
		trs.offsetMax = new Vector2(-right, -top);
		
	}
	/// <summary>
	/// SetRect with every inset multiplied by distance.
	/// </summary>
	public void SetRectDistance(RectTransform trs, float left, float right, float top, float bottom, float distance)
	{
		trs.offsetMin = new Vector2(left * distance, bottom * distance);
		trs.offsetMax = new Vector2(-right * distance, -top * distance);
		
	}
	
	/// <summary>
	/// Adds insets to the current offsets instead of replacing them.
	/// </summary>
	public void AdjustRect(RectTransform trs, float left, float right, float top, float bottom)
	{
		trs.offsetMin += new Vector2(left, bottom);
		trs.offsetMax += new Vector2(-right, -top);
		
	}
	
	
	
	
	

	/// <summary>
	/// Changes only the camera; the stored type and ID stay as they were.
	/// </summary>
	public void SetBackgroundColorForScreenshot(Color col)
	{
		camSkybox.enabled = false;
		Camera.main.clearFlags = CameraClearFlags.SolidColor;
		Camera.main.backgroundColor = col;
	}
	
	/// <summary>
	/// Records the type and ID first, then runs the branch for that type. Types 1 and 3 load a
	/// Resources asset named from the per-type slug list: an ID outside that list throws inside the
	/// try and falls back to LoadWhiteBackgroundImage, while a missing asset comes back null and
	/// leaves the previous view. _nameID indexes backgroundName and only feeds the messages.
	/// </summary>
	public void BackgroundChange(int type, int backgroundID, int _nameID, bool displayInfoMessage)
	{
		currentBackgroundType = type;
		currentBackgroundID = backgroundID;
		
		// IDs 0 to 3 pick white, grey, black or backgroundSolidColor; any other ID changes only
		// the stored values.
		if(type == 0)
		{
			if(backgroundID == 0)
			{
				if(displayInfoMessage)
					GameLoop.persistant.SetSelectionInfoMessage("Background: White", false);
				
				camSkybox.enabled = false;
				Camera.main.clearFlags = CameraClearFlags.SolidColor;
				Camera.main.backgroundColor = Color.white;
			}
			if(backgroundID == 1)
			{
				
				if(displayInfoMessage)
					GameLoop.persistant.SetSelectionInfoMessage("Background: Grey", false);
				
				camSkybox.enabled = false;
				Camera.main.clearFlags = CameraClearFlags.SolidColor;
				Camera.main.backgroundColor = Color.grey;
			}
			if(backgroundID == 2)
			{
				
				if(displayInfoMessage)
					GameLoop.persistant.SetSelectionInfoMessage("Background: Black", false);
				
				camSkybox.enabled = false;
				Camera.main.clearFlags = CameraClearFlags.SolidColor;
				Camera.main.backgroundColor = Color.black;
			}
			if(backgroundID == 3)
			{
				
				if(displayInfoMessage)
					GameLoop.persistant.SetSelectionInfoMessage("Background: Custom Color", false);
				
				camSkybox.enabled = false;
				Camera.main.clearFlags = CameraClearFlags.SolidColor;
				Camera.main.backgroundColor = backgroundSolidColor;
			}
		}
		
		// Loads the shared material on every call and then writes the sky and ground colours into
		// its tint properties, so colour edits show on the next call.
		if(type == 2)
		{
			try
			{				
				
				Debug.Log("Skybox Custom Color is null");
				
				skyboxCustomColor = Resources.Load("Backgrounds/skybox_basic_customcolor", typeof(Material)) as Material;
				
				if(skyboxCustomColor != null)
				{
					
					camSkybox.enabled = true;
					Camera.main.clearFlags = CameraClearFlags.Skybox;
					camSkybox.material = skyboxCustomColor;
					
					skyboxCustomColor.SetColor(Shader.PropertyToID("_SkyTint"), backgroundSkyColor);
					skyboxCustomColor.SetColor(Shader.PropertyToID("_GroundColor"), backgroundGroundColor);

				}
				
				
			}
			catch
			{
				LoadWhiteBackgroundImage();
			}
			
			if(displayInfoMessage)
				GameLoop.persistant.SetSelectionInfoMessage("Background: Custom Ground & Sky", false);
			
		}

		
		// backgroundID indexes backgroundMaterialSlug; the asset path is "Backgrounds/" plus
		// "skybox_" and the slug.
		if(type == 3)
		{
			try
			{
				Debug.Log("Backgrounds/" + backgroundMaterialSlug[backgroundID]);
				
				backgroundSkyboxes = Resources.Load("Backgrounds/" + backgroundMaterialSlug[backgroundID], typeof(Material)) as Material;
				
				if(backgroundSkyboxes != null)
				{
					
					camSkybox.enabled = true;
					Camera.main.clearFlags = CameraClearFlags.Skybox;
					camSkybox.material = backgroundSkyboxes;
					
				}
				
			}
			catch
			{
				
				LoadWhiteBackgroundImage();
				
			}
			
			
			if(displayInfoMessage)
				GameLoop.persistant.SetSelectionInfoMessage("Background: " + backgroundName[_nameID], false);
			
		}
		
		// The full-screen image is switched on before loading; clearing the field and unloading
		// unused assets lets the previous sprite be released before the next one loads.
		if(type == 1)
		{
			img_fullscreenBackgroundRectTransform.gameObject.SetActive(true);
			img_deskbackgroundscene_envelope.gameObject.SetActive(false);			

			try
			{
				
				backgroundSprites = null;
				
				Resources.UnloadUnusedAssets();
				
				backgroundSprites = Resources.Load("Backgrounds/" + backgroundImageSlug[backgroundID], typeof(Sprite)) as Sprite;
				
				if(backgroundSprites != null)
				{
					
					camSkybox.enabled = false;
					Camera.main.clearFlags = CameraClearFlags.Depth;
					backgroundCam.enabled = true;
					
					img_fullscreenBackgroundImage.sprite = backgroundSprites;
				}
				
				
			}
			catch
			{
				LoadWhiteBackgroundImage();
			}	
			
			if(displayInfoMessage)
				GameLoop.persistant.SetSelectionInfoMessage("Background: " + backgroundName[_nameID], false);
		}

		// Reads the picked file only when its path differs from the last loaded one; the same path
		// just re-shows the sprite it already has.
		if(type == 5)
		{
			
			if(pickedImagePath != "")
			{
				try
				{
					
					// Skipping the reload also skips SetCustomImageSizeBasedOnDimensions, so
					// adjustments made to the same image are kept.
					if(pickedImagePath != loadedImagePath)
					{
						
						GameLoop.persistant.SetSelectionInfoMessage("Loading Custom Image");
						
						// Release Previous Loaded Texture and Sprite 
						loadedTexture = null;
						loadedSprite = null;
						Resources.UnloadUnusedAssets();
						
						// Reset Texture Reference and OpenFile
						loadedTexture = new Texture2D(8, 8);	
						// Each message is set before a step that can throw: if that step fails,
						// the catch block sets no message of its own, so the last one stays on
						// screen and names the failed step. On success it is overwritten further
						// down.
						GameLoop.persistant.SetSelectionInfoMessage("File access denied. Pick again.");
						
						byte[] fileData = File.ReadAllBytes(pickedImagePath);	
						GameLoop.persistant.SetSelectionInfoMessage("Failed to load Texture.");
						
						// LOAD IMAGE FROM FILE
						loadedTexture.LoadImage(fileData);	
						
						// SAVE THE DIMENSIONS OF THE IMAGE IN CASE I NEED TO RESIZE THE DISPLAY
						loadedImageWidth = loadedTexture.width;
						loadedImageHeight = loadedTexture.height;
						
						// SET THE SPRITE TO THE IMAGE
						GameLoop.persistant.SetSelectionInfoMessage("Failed to load Sprite.");
						// This sprite uses 1 pixel per unit, unlike the 100 used by
						// ConvertTextureToSprite.
						loadedSprite = Sprite.Create(loadedTexture, new Rect(0.0f, 0.0f, loadedTexture.width, loadedTexture.height), new Vector2(0.5f, 0.5f), 1.0f);
						
						// SAVED THE PATH OF THE PICTURE TO CHECK IF IT IS THE SAME IMAGE LATER
						loadedImagePath = pickedImagePath;
						
						// Refitting happens only on a fresh load.
						SetCustomImageSizeBasedOnDimensions();

					}
					else if(displayInfoMessage)
					{
						GameLoop.persistant.SetSelectionInfoMessage("Background: " + backgroundName[_nameID], false);
					}

					
					Debug.Log("Applying Sprite to Background!");
					
					// Turns Background into a regular picture image
					camSkybox.enabled = false;
					Camera.main.clearFlags = CameraClearFlags.Depth;
					backgroundCam.enabled = true;
					
					// TURN ON IMAGE FOREGROUND SET SPRITE
					img_fullscreenBackgroundImage.sprite = loadedSprite;
					img_fullscreenBackgroundRectTransform.gameObject.SetActive(true);
					img_deskbackgroundscene_envelope.gameObject.SetActive(false);
					


					GameLoop.persistant.SetSelectionInfoMessage("Loaded Custom Image", true);

						
					
				}
				catch
				{
					// Clearing the stored path makes the next attempt with the same file read it
					// again.
					loadedImagePath = "";
					LoadWhiteBackgroundImage();
				}
			}
			else
			{
				// No file has been chosen yet, so the user is prompted and a plain background is
				// shown.
				GameLoop.persistant.SetSelectionInfoMessage("Pick Custom Background Image -\nPress Back if it doesn't work on your device. :(", true);
				
				LoadWhiteBackgroundImage();
			}
			
			
		}		
		
	}
	
	/// <summary>
	/// Fallback for failed loads: skybox off, depth-only clear, and a Unity Image with no sprite
	/// drawn as a plain rectangle in its colour. It does not switch the image object on, so a view
	/// hidden by set_showcase_background stays hidden.
	/// </summary>
	private void LoadWhiteBackgroundImage()
	{
		camSkybox.enabled = false;
		Camera.main.clearFlags = CameraClearFlags.Depth;
		backgroundCam.enabled = true;
		img_fullscreenBackgroundImage.sprite = null;

	}


	
	/// <summary>
	/// Starts at index 1, so the first registered entry gets no credit.
	/// </summary>
	public void AddCreditButtons()
	{
		for(int i = 1; i < backgroundCreditSlug.Count; i++)
		{
			
			tempCreditName = backgroundName[i];
			tempCreditIndex = i;
			
			BackgroundCredit(backgroundCreditSlug[i]);

		}
	}
	
	/// <summary>
	/// The button index is the entry's position minus 3; cloudysky at position 4 after
	/// LoadTypicalBackgrounds gets 1. The two branches differ only in the flag they pass.
	/// </summary>
	public void credit_add(bool _customDescription, string _creator, string _linkURL)
	{
		
		if(_customDescription)
		{
			GameLoop.persistant.guiManager.AddCreditButton(1, tempCreditName, true, _creator, _linkURL, tempCreditIndex - 3);
		}
		else
		{
			GameLoop.persistant.guiManager.AddCreditButton(1, tempCreditName, false, _creator, _linkURL, tempCreditIndex - 3);
		}
	}
	
	public void BackgroundCredit(string _platslug)
	{
		
		// Each credited slug calls credit_add with a label and a link; slugs with an empty case or
		// none at all add no button.
		switch(_platslug)
		{
			
			// FROM UNITY ASSET STORE
			case "cloudysky":
				
				credit_add(false, "ProAssets", "https://www.assetstore.unity3d.com/#!/content/61217?aid=AFFILIATE_ID");
				
				break;
			
			// FROM UNITY ASSET STORE
			case "space":
				
				credit_add(false, "Tomas Brandt", "https://www.assetstore.unity3d.com/#!/content/62366?aid=AFFILIATE_ID");
				
				break;
			// FROM UNITY ASSET STORE
			case "sunset":
				
				credit_add(false, "ProAssets", "https://www.assetstore.unity3d.com/#!/content/61217?aid=AFFILIATE_ID");
				
				break;
			// FROM UNITY ASSET STORE
			case "pfeiss":
				
				credit_add(false, "DiSculpt", "https://www.assetstore.unity3d.com/#!/content/85088?aid=AFFILIATE_ID");
				
				break;
			// FROM UNITY ASSET STORE
			case "mountainforest":
				
				credit_add(false, "DiSculpt", "https://www.assetstore.unity3d.com/#!/content/85088?aid=AFFILIATE_ID");
				
				break;

				
			case "arolla_pine_mountain":
				
				credit_add(false, "DiSculpt", "https://www.assetstore.unity3d.com/#!/content/85088?aid=AFFILIATE_ID");
				
				break;	
			case "alpenroses":
				
				credit_add(false, "DiSculpt", "https://www.assetstore.unity3d.com/#!/content/85088?aid=AFFILIATE_ID");
				
				break;			
				
				
			case "wolfsklamm_forest":
				
				credit_add(false, "DiSculpt", "https://www.assetstore.unity3d.com/#!/content/77244?aid=AFFILIATE_ID");
				
				break;
			
			// FROM UNITY ASSET STORE
			case "muirwood":
				
				credit_add(false, "Unity Technologies", "https://www.assetstore.unity3d.com/#!/content/72511?aid=AFFILIATE_ID");
				
				break;
			// FROM UNITY ASSET STORE
			case "jungle":
				
				credit_add(false, "ProAssets", "https://www.assetstore.unity3d.com/#!/content/58583?aid=AFFILIATE_ID");
				
				break;


			case "sunsetlake":
				
				credit_add(false, "70:30", "https://www.assetstore.unity3d.com/#!/content/22252?aid=AFFILIATE_ID");
				
				break;
			
			case "sunsetmountain":
				
				credit_add(false, "70:30", "https://www.assetstore.unity3d.com/#!/content/22252?aid=AFFILIATE_ID");
				
				break;



			case "leafybranch":
				
				credit_add(true, "Leafy Branch \n\nBackground is 'Spring Aspen Leaves' from http://www.photos-public-domain.com", "http://www.photos-public-domain.com/2012/04/23/spring-aspen-leaves/" );
				
				break;
			case "leafybrown":
				
				credit_add(true, "Leafy Brown Leaves \n\nBackground created from 'Leaves Starting to Turn' from http://www.photos-public-domain.com", "http://www.photos-public-domain.com/2010/10/01/leaves-starting-to-turn/" );
				
				break;
			case "rockyriver":
				
				credit_add(true, "Rocky River \n\nImage by Piet Kowal from pexels.com", "https://www.pexels.com/photo/body-of-water-between-green-leaf-trees-709552/" );
				
				break;
			case "pond":
				
				credit_add(true, "Pond \n\nImage from pexels.com", "https://www.pexels.com/photo/panoramic-photo-of-bushes-near-pond-158361/" );
				
				break;
			case "desertstorm":
				
				credit_add(true, "Sandy Desert \n\nImage from pexels.com", "https://www.pexels.com/photo/daylight-desert-drought-dry-459319/" );
				
				break;
			case "desertblue":
				
				credit_add(true, "Desert with Blue Sky \n\nby Lena Ostrova from pexels.com", "https://www.pexels.com/photo/desert-field-998646/" );
				
				break;
			case "pyramids":
				
				credit_add(true, "Pyramids \n\nby Rafa Delgado from pexels.com", "https://www.pexels.com/photo/brown-camel-931881/" );
				
				break;

			case "lakedock":
				
				credit_add(true, "Lake with Dock \n\nby Pixabay from pexels.com", "https://www.pexels.com/photo/body-of-water-dawn-dock-dusk-417191/" );
				
				break;
			case "biketrail":
				
				credit_add(true, "Forest Trail \n\nby Skitterphoto from pexels.com", "https://www.pexels.com/photo/gray-pathway-surrounded-by-green-tress-41102/" );
				
				break;
			case "parktree":
				
				credit_add(true, "Park \n\nby Snapwire from pexels.com", "https://www.pexels.com/photo/worm-s-eyeview-of-tall-tree-under-a-gray-sky-618608/" );
				
				break;

			case "africa":
				
				break;
			
			case "basic_grass":
				
				break;
				
			case "basic_blue":
				
				break;
				
			case "basic_sand":
				
				break;
				
			case "redwoods":
				
				break;
				
			
			case "spotlight":

				break;
			case "hardwood":

				break;
				
			default:
				
				break;
		}
		
	}
	
	/// <summary>
	/// Fixed order that sets the per-type indices for every subject: skyboxes 0 to 2, the custom
	/// entry 0, and bundled images cloudysky 0, space 1 and spotlight 2.
	/// </summary>
	public void LoadTypicalBackgrounds()
	{
		AddBackground(3, "basic_blue", "Water & Sky");
		AddBackground(3, "basic_grass", "Grass & Sky");
		AddBackground(3, "basic_sand", "Sand & Sky");
		AddBackground(5, "custom", "Custom Image");
		AddBackground(1, "cloudysky", "Cloudy Sky");
		AddBackground(1, "space", "Space");
		AddBackground(1, "spotlight", "Spotlight");
	}
	
	/// <summary>
	/// The default of type 1 with ID 3 selects the fourth bundled image, which is the first
	/// subject-specific one, here pfeiss.
	/// </summary>
	public void LoadDinosaur()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "pfeiss", "Pfeiss");
		AddBackground(1, "redwoods", "Redwoods");
	}
	
	/// <summary>
	/// grassandsky differs from the basic_grass slug, so it is not deduplicated and becomes image
	/// ID 3, the default.
	/// </summary>
	public void LoadPet()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "grassandsky", "Grass & Sky");
	}
	
	/// <summary>
	/// mountainforest takes image ID 3 and is the default.
	/// </summary>
	public void LoadEagle()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "mountainforest", "Mountain Forest");
		AddBackground(1,"sunsetlake", "Sunset Lake");
	}
	
	/// <summary>
	/// beach is the only extra entry and so the default.
	/// </summary>
	public void LoadHuman()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "beach", "Beach");
	}
	
	/// <summary>
	/// rockyriver becomes the default at image ID 3.
	/// </summary>
	public void LoadCrocodile()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "rockyriver", "Rocky River");
		AddBackground(1, "pond", "Pond");
	}
	
	/// <summary>
	/// parktree becomes the default at image ID 3.
	/// </summary>
	public void LoadPark()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "parktree", "Park Tree");
		AddBackground(1, "biketrail", "Trail");
		AddBackground(1, "lakedock", "Lake Dock");
		AddBackground(1, "panama", "Panama");
	}
	
	/// <summary>
	/// africa is the default here; its credit case adds no button.
	/// </summary>
	public void LoadJungle()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "africa", "Africa");
		AddBackground(1, "jungle",  "Jungle");
		AddBackground(1, "savanah", "Savanna");
	}
	
	/// <summary>
	/// texas becomes the default at image ID 3.
	/// </summary>
	public void LoadHorse()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "texas", "Texas");
		AddBackground(1, "utah", "Utah");
		AddBackground(1, "farm", "Farm");
		
	}
	
	/// <summary>
	/// africa again becomes the default at image ID 3.
	/// </summary>
	public void LoadAfrica()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "africa", "Africa");
		AddBackground(1, "savanah", "Savanna");		
	}
	
	/// <summary>
	/// arolla_pine_mountain becomes the default at image ID 3.
	/// </summary>
	public void LoadForest()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "arolla_pine_mountain", "Arolla Pine Mountain");
		AddBackground(1, "wolfsklamm_forest", "Forest");
	}
	
	/// <summary>
	/// desertblue becomes the default at image ID 3.
	/// </summary>
	public void LoadDesert()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "desertblue", "Desert Oasis");
		AddBackground(1, "pyramids", "Pyramids");
		AddBackground(1, "desertstorm", "Desert Storm");
		
	}
	
	/// <summary>
	/// leafybranch becomes the default at image ID 3.
	/// </summary>
	public void LoadGecko()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "leafybranch", "Leafy Branch");
		AddBackground(1, "leafybrown", "Fall Leaves");
	}
	
	/// <summary>
	/// 3dbeach becomes the default at image ID 3.
	/// </summary>
	public void LoadTurtle()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "3dbeach", "Beach");
		AddBackground(1, "shallowcoral", "Shallow Coral");
		AddBackground(1, "panama", "Panama");
	}
	
	/// <summary>
	/// Shares 3dbeach as default with LoadTurtle and savanah with LoadJungle; AddBackground skips
	/// repeats if both run.
	/// </summary>
	public void LoadTortoise()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "3dbeach", "Beach");
		AddBackground(1, "panama", "Panama");
		AddBackground(1, "savanah", "Savanna");
	}
	
	/// <summary>
	/// shallowcoral becomes the default at image ID 3.
	/// </summary>
	public void LoadOcean()
	{
		//Default
		SetBackground(1, 3);
		
		//Add Recommended Stuff First
		LoadTypicalBackgrounds();
		
		//Fauna Specfic Backgrounds
		AddBackground(1, "shallowcoral", "Shallow Coral");
		AddBackground(1, "pacific", "Pacific");
		AddBackground(1, "ocean", "Ocean");
	}



}
