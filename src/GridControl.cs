using UnityEngine;

/// <summary>
/// Draws the grid, the desk quad and the screenshot backdrop through one orthographic camera, and
/// handles panning, zooming and resetting them.
/// </summary>
public class GridControl : MonoBehaviour
{
	public Camera gridCam;

	public GUIManager guiManager;

	public MeshRenderer screenshot_quad;

	public GameObject drawscreen_scaler;

	public MeshRenderer objGrid;

	public MeshRenderer wooden_desk;

	public Material matSmallGrid;

	public Material matMediumGrid;

	public Material matBigGrid;

	//grid variables, which draw type of grid
	int setMaterial;

	//Gamemode drawing scene
	float distance_fov;

	float xscale;

	float yscale;

	float quad_height;

	float quad_width;

	bool gridIsOn;

	float gridOffsetX;

	float gridOffsetY;

	float gridTiling;

	bool gridMenuIsOpen;

	bool gridReady;

	float showOffsetX;

	float showOffsetY;

	float showOffTiling;

	/// <summary>
	/// quad_height depends on the camera's orthographic size, so the camera must be configured
	/// before this runs.
	/// </summary>
	public void SetDefaults ()
	{
		setMaterial = 0;

		quad_height = gridCam.orthographicSize * 2;

		gridReady = true;

		// The desk is scaled square by width here, while the resize method below scales it by
		// width and height.
		quad_width = quad_height * Screen.width / Screen.height;

		wooden_desk.transform.localScale = new Vector3 (quad_width, quad_width, 1);
		objGrid.enabled = false;
	}

	//Scales the grid so it always fills the screen
	public void UpdateGridSizeBasedOnScreenDimensions ()
	{
		if (gridReady) {
			// The grid is scaled on the longer screen side in both orientations, so rotating the
			// screen never shows an uncovered edge. On 1920x1080 with quad_height 10, both
			// orientations give 17.78.
			if (Screen.width > Screen.height) {
				quad_width = quad_height * Screen.width / Screen.height;
			} else {
				quad_width = quad_height * Screen.height / Screen.width;
			}
			objGrid.transform.localScale = new Vector3 (quad_width, quad_width, 1);
			//normal orientation, independent of resolution, use this to scale back so UI is normal
			quad_width = quad_height * Screen.width / Screen.height;
			wooden_desk.transform.localScale = new Vector3 (quad_width, quad_height, 1);
		}
	}

	//GRID SET DEFAULTS
	public void SetGridValues (bool ison, float tiling, float posX, float posY)
	{
		gridIsOn = ison;
		gridOffsetX = posX;
		gridOffsetY = posY;
		gridTiling = tiling;
	}

	public void ApplyGridValues ()
	{
		UpdateGridState ();
	}

	public void LoadGridState (bool ison, float tiling, float posX, float posY)
	{
		gridIsOn = ison;
		gridOffsetX = posX;
		gridOffsetY = posY;
		gridTiling = tiling;
	}

	//GRID BUTTONS
	//BUTTON GRID/////////////////////////////////////////////////////////////////
	public void GridButton ()
	{
		if (!gridMenuIsOpen) {
			if (GameLoop.persistant.modelEditMode) {
				if (GameLoop.persistant.animationMenuIsOpen) {
					GameLoop.persistant.disable_animation ();
				}

				GameLoop.persistant.UpdateCurrentSelectionTo (0);
			}
			gridMenuIsOpen = true;
			gridIsOn = true;
			guiManager.OpenGridMenu ();
			ShowGrid ();

			GameLoop.persistant.SetSelectionInfoMessage ("Grid Options", true, true);
		} else {
			gridMenuIsOpen = false;
			guiManager.CloseScreenMoveMenu ();
		}
	}

	//Important to NOTE: GUIMANAGER closes ScreenPositionMenu
	//Access to guiManager to turn the screenposition window off
	public bool GetGridIsOn ()
	{
		return gridIsOn;
	}

	public float GetGridOffsetX ()
	{
		return gridOffsetX;
	}

	public float GetGridOffsetY ()
	{
		return gridOffsetY;
	}

	public float GetGridTiling ()
	{
		return gridTiling;
	}

	public bool GetGridMenuIsOpen ()
	{
		return gridMenuIsOpen;
	}

	public void SetGridMenuIsOpen (bool _open)
	{
		gridMenuIsOpen = _open;
	}

	public void SetGridIsOn (bool _on)
	{
		gridIsOn = _on;
	}

	public void ShowGrid ()
	{
		objGrid.enabled = true;
	}

	public void HideGrid ()
	{
		objGrid.enabled = false;
	}

	public void DisableAllGrids ()
	{
		objGrid.enabled = false;
	}

	//SCALE & POSITION BUTTONS
	//BUTTON SCALE/////////////////////////////////////////////////////////////////
	//Where x = Change in X value
	public void GridScale (float xChange)
	{
		// Tiling grows at twice the rate the offsets shrink, which holds the pattern roughly
		// centred while it scales. An xChange of 100 adds 0.5 to tiling and takes 0.25 off each
		// offset.
		gridTiling += xChange * 0.005f; 
		gridOffsetX -= xChange * 0.0025f;
		gridOffsetY -= xChange * 0.0025f;
		UpdateGridState ();
	}

	//BUTTON POSITION /////////////////////////////////////////////////////////////////
	//Where x = Change in X position
	//Where y = Change in Y position
	public void GridPosition (float xChange, float yChange)
	{
		gridOffsetX += xChange * 0.0025f;
		gridOffsetY += yChange * 0.0025f;
		UpdateGridState ();
	}

	//BUTTON RESET /////////////////////////////////////////////////////////////////
	//Set these back to their defaults
	public void GridReset ()
	{
		Debug.Log ("Reset the Grid back to Original Size.");
		gridOffsetX = 0;
		gridOffsetY = 0;
		// Same value as GlobalInfo.defaultGridTiling; if one changes, change the other too.
		gridTiling = 8;
		UpdateGridState ();
	}

	/////////////////////////////////////////////////////////////////
	//ALL GRID METHODS//
	/////////////////////////////////////////////////////////////////
	//state tells the Grid (on/off), tiling is the UV tiling, offX = UV tiling in the X, offY = tiling in the Y
	public void UpdateGridState ()
	{
		Debug.Log ("Grid Status: " + gridIsOn + ", " + gridTiling + ", " + gridOffsetX + ", " + gridOffsetY);
		//if the grid is turned on
		if (gridIsOn) {
			objGrid.enabled = true;
			UpdateGridSizeBasedOnScreenDimensions ();
			//use offset to offset by the tile, so if you want to offset by .5 & the size of each tile is 1, then you only have move 0.5, else if bigger, then can move more
			showOffsetX = gridOffsetX;
			showOffsetY = gridOffsetY;
			//if the Tiling or Zooming is really small, draw the big grid
			if (gridTiling < 4f) {
				showOffTiling = gridTiling;
				showOffTiling *= 2;
				showOffsetX *= 2;
				showOffsetY *= 2;
				if (setMaterial != 3) {
					objGrid.material = matBigGrid;
					setMaterial = 3;
				}
			}
			//if the tiling or zooming is medium size, draw the medium grid
			if (gridTiling <= 8f && gridTiling >= 4f) {
				showOffTiling = gridTiling;
				if (setMaterial != 2) {
					objGrid.material = matMediumGrid;
					setMaterial = 2;
				}
			}
			//if the Tiling/Zooming is really big, draw the small grid
			if (gridTiling > 8f) {
				showOffTiling = gridTiling;
				showOffTiling /= 2f;
				showOffsetX /= 2f;
				showOffsetY /= 2f;
				if (setMaterial != 1) {
					objGrid.material = matSmallGrid;
					setMaterial = 1;
				}
			}
			// Applied after the switch so the new material gets the same offset and scale the old
			// one had.
			objGrid.material.SetTextureOffset ("_MainTex", new Vector2 (showOffsetX, showOffsetY));
			objGrid.material.SetTextureScale ("_MainTex", new Vector2 (showOffTiling, showOffTiling));
		} else {
			objGrid.enabled = false;
		}
	}

	public void disable_grid_and_screenshot_for_screenshot ()
	{
		Debug.Log ("disable_grid_and_screenshot_for_screenshot()");

		screenshot_quad.enabled = false;

		objGrid.enabled = false;

		wooden_desk.enabled = false;
	}

	public void enable_after_screenshot ()
	{
		wooden_desk.enabled = true;

		screenshot_quad.enabled = true;

		// The grid is restored through its saved state rather than simply enabled, so a grid that
		// was off stays off.
		UpdateGridState ();
	}

	public void enable_grid_or_screenshot_after_thumbnail ()
	{
		// In edit mode the desk and screenshot stay hidden, matching initialize_editscene.
		if (!GameLoop.persistant.modelEditMode) {
			wooden_desk.enabled = true;

			screenshot_quad.enabled = true;
		}

		UpdateGridState ();
	}

	public void initialize_editscene ()
	{
		Debug.Log ("initialize_editscene()");

		objGrid.transform.position = new Vector3 (0, 0, 0);

		gridCam.transform.position = new Vector3 (0, 0, 0);

		// Pulls the camera back along -z so the quads at the origin lie in front of it.
		gridCam.transform.Translate (Vector3.back * 500);

		screenshot_quad.transform.position = new Vector3 (0, 0, 0);

		drawscreen_scaler.transform.localScale = new Vector3 (1, 1, 1);

		screenshot_quad.enabled = false;

		wooden_desk.enabled = false;

		UpdateGridState ();
	}

	public void initialize_drawscene ()
	{
		Debug.Log ("initialize_drawscene()");

		gridMenuIsOpen = false;

		// Runs before the quads are moved and scaled, so the capture shows the scene as it was
		// before the backdrop changes.
		screenshot_quad.GetComponent<DrawSceneScreenshot> ().TakeScreenshotForDrawScene ();

		objGrid.transform.position = new Vector3 (0, 0, 0);

		gridCam.transform.position = new Vector3 (0, 0, 0);

		gridCam.transform.Translate (Vector3.back * 500);

		screenshot_quad.transform.position = new Vector3 (0, 0, 0);

		// The desk is collapsed first and then given its final size at the end of this method.
		wooden_desk.transform.localScale = new Vector3 (0, 0, 0);

		drawscreen_scaler.transform.localScale = new Vector3 (1, 1, 1);

		quad_height = gridCam.orthographicSize * 2;

		UpdateGridSizeBasedOnScreenDimensions ();

		quad_width = quad_height * Screen.width / Screen.height;

		screenshot_quad.transform.localScale = new Vector3 (quad_width, quad_height, 1);

		wooden_desk.transform.localScale = new Vector3 (quad_width, quad_height, 1);
	}

	public void change_drawscene_pan (float x, float y, bool initial)
	{
		// Both moves use the same divisor, so a drag of 22 units shifts the grid by 0.3. The
		// screenshot then copies the grid position so the two stay aligned.
		objGrid.transform.Translate (Vector3.right * -x / 22f * 0.3f);

		objGrid.transform.Translate (Vector3.up * -y / 22f * 0.3f);

		screenshot_quad.transform.position = objGrid.transform.position;
	}

	public void change_drawscene_zoom (float _xChange, bool _initialPress)
	{
		xscale = -_xChange * 0.3f;

		// Only x and y change, and the z scale increases by 1 on every call. A -_xChange of 100
		// gives xscale 30, which adds 0.6 per axis. Nothing clamps the scale, so it can reach zero
		// or go negative.
		drawscreen_scaler.transform.localScale += new Vector3 (xscale / 50, xscale / 50, 1);
	}
}
