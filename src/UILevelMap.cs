/*
 * Draws GameState.mapTexture on a renderer through a material built at start, and moves a locator
 * marker every frame to show GameState.position. OnStart sets up the material, fixes a content
 * region in world units, and fits the sliced background to mapBounds after transforming it into
 * world space. Each LateUpdate takes the player position relative to that content region, clamps
 * it to 0..1, and maps it into mapBounds as the locator's local position. Showing the map hides
 * the coins/keys display, and hiding the map shows it again.
 */
using UnityEngine;

public class UILevelMap : AnimateShownHidden 
{
    // <------------ PROPERTIES ------------>

	public static UILevelMap instance { get; protected set; }

	// <------------ EDITOR VARIABLES ------------>

	public Renderer map;
	public Bounds mapBounds;
	public Transform locator;
	public AnimateShownHidden coinsKeys;
    
    public SlicedMesh background;
    public Texture2D detailTexture;

    // <------------ PRIVATE/PROTECTED VARIABLES ------------>
	protected Bounds _contentBounds;
	

    // <------------ UNITY FUNCTIONS ------------>

	protected override void Awake() {
		// A second instance destroys its own GameObject and returns before base.Awake, so only the
		// first instance registers and animates.
		if(instance != null) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		base.Awake();
	}

	void OnDestroy() {
		// Only the registered instance clears the static reference, so a destroyed duplicate
		// leaves the first one reachable.
		if(instance != this) {
			return;
		}
		instance = null;
	}
	
	// Use this for initialization
	protected override void OnStart ()
	{
		if(GameState.mapTexture == null) {
			Debug.Log("no map texture!");
		}
		
		Material map_material = new Material(Shader.Find("Hidden/InGameMap"));
		map_material.mainTexture = GameState.mapTexture;
        map_material.SetTexture("_DetailTex", detailTexture);
        // The detail texture's horizontal tiling is the map's aspect ratio. For example, mapBounds
        // of size 4 by 2 gives a scale of (2, 1), so the detail repeats twice across and once
        // down.
        map_material.SetTextureScale("_DetailTex", new Vector2(mapBounds.size.x / mapBounds.size.y, 1f));
        map_material.SetFloat("_Fade", 0.25f);
		map.sharedMaterial = map_material;
		
		_contentBounds = new Bounds(new Vector3(340f, 0f, 0f), new Vector3(800f, 50f, 10f));
        Bounds background_bounds = new Bounds();
        background_bounds.SetMinMax(_transform.TransformPoint(mapBounds.min), _transform.TransformPoint(mapBounds.max));
        background.FitToBounds(background_bounds, true);
	}
	

	void LateUpdate() {
		Vector3 normalized_coords = GRUtils.NormalizedBoundsCoordinates(GameState.position, _contentBounds);
		// Clamping pins the locator to the map edge while the player is outside the content
		// region, instead of letting it leave the map.
		normalized_coords.x = Mathf.Clamp(normalized_coords.x, 0f, 1f);
		normalized_coords.y = Mathf.Clamp(normalized_coords.y, 0f, 1f);
		Vector3 local_pos = GRUtils.TransformNormalizedBoundsCoordinates(normalized_coords, mapBounds);
        locator.localPosition = local_pos;
	}

    // <------------ PUBLIC FUNCTIONS ------------>

    public override void Show(System.Action callback)
    {
        base.Show(callback);

        coinsKeys.Hide();
    }

    public override void Hide(System.Action callback)
    {
        base.Hide(callback);

        coinsKeys.Show();
    }

    // <------------ PROTECTED FUNCTIONS ------------>
}
