/*
 * Shows either a level's details or a gate's unlock requirement, and swaps out the world-map
 * controls while it is open. Show marks the menu as shown, reveals the close button, magnifier and
 * mask, and hides the other map controls. It then fills in level content or gate content,
 * depending on whether a gate was passed in. Hide reverses all of this. While shown, the menu
 * listens to GRInAppPurchase.OnItemPurchased so that a successful purchase unlocks the selected
 * gate, and the _shown flag keeps subscribe and unsubscribe paired.
 */
using UnityEngine;

public class UILevelMenu : MonoBehaviour
{
    // <-------------- PROPERTIES ------------------->
    public static UILevelMenu instance { get; protected set; }

    // <------------ EDITOR VARIABLES ------------>
    public System.Action onPlayClicked;
    public System.Action onCloseClicked;

    public AnimateShownHidden closeButton;

    public AnimateShownHiddenText levelName;

    public UIWorldName worldLabel;
    public UIObjectiveDisplay objective;
    public UIChallengeReward challengeReward;
    public AnimateShownHiddenText chests;

    public AnimateShownHiddenText playButton;

    public AnimateShownHidden magnifyingGlass;
    public AnimateShownHiddenFade mask;

    public AnimateShownHidden customize;
    public AnimateShownHidden settings;
    public AnimateShownHidden friendsButton;
    public AnimateShownHidden friendsList;
    
    public AnimateShownHidden exit;

    public AnimateShownHiddenText gateRequirement;

    // <------------ PRIVATE/PROTECTED VARIABLES ------------>
    protected bool _shown = false;

    /// <summary>
    /// Non-null only between a Show with a gate and the next Hide. It decides what Play and Buy act
    /// on, and which content Hide must remove.
    /// </summary>
    protected UIMapGate _selectedGate;

    // <------------ UNITY FUNCTIONS ------------>
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
    }

    void OnDestroy()
    {
        if (instance != this)
        {
            return;
        }
        instance = null;

        // The purchase handler is attached only while shown, so it is detached here if the object
        // is destroyed while still open.
        if (_shown)
        {
            GRInAppPurchase.OnItemPurchased -= OnItemPurchased;
        }
    }

    // <------------ PUBLIC FUNCTIONS ------------>

    public void OnPlayClicked()
    {
        // With a gate selected, Play opens it: once the gate's unlock finishes, Ads.UnlockGate
        // runs and the menu hides with no callback. Otherwise the external play handler runs, if
        // one is set.
        if (_selectedGate != null)
        {
            _selectedGate.Unlock(delegate ()
            { Ads.UnlockGate(); Hide(null); });
        }
        else if (onPlayClicked != null)
        {
            onPlayClicked();
        }
    }

    public void OnCloseClicked()
    {
        // The close handler is passed as the hide callback, so it runs when the close button's
        // hide completes.
        Hide(onCloseClicked);
    }

    public void OnBuyGateClicked()
    {
        if (_selectedGate == null)
        {
            return;
        }

        // The item is looked up by the gate's iapId, and the outcome arrives through
        // OnItemPurchased.
        UIIAPBlocker.instance.PurchaseItem(GRInAppPurchase.items[_selectedGate.iapId]);
    }

    public void Show(System.Action callback, UIMapGate gate = null)
    {
        // Showing while already shown hides first and re-shows when done.
        if (_shown)
        {
            Hide(delegate () {
                Show(callback, gate);
            });
            return;
        }

        _shown = true;
        // The caller's callback is tied to the close button's show, not to the other panels.
        closeButton.Show(callback);

        magnifyingGlass.Show();
        mask.Show();

        customize.Hide();
        settings.Hide();
        friendsButton.Hide();
        friendsList.Hide();
        exit.Hide();
        worldLabel.Hide();

        _selectedGate = gate;
        if (_selectedGate != null)
        {
            ShowGate();
        }
        else
        {
            ShowLevel();
        }

        // Subscribed once per real show. The re-show path above hides first, which unsubscribes,
        // so the handler is not added twice.
        GRInAppPurchase.OnItemPurchased += OnItemPurchased;
    }

    public void Hide(System.Action callback)
    {
        if (!_shown)
        {
            return;
        }

        _shown = false;
        closeButton.Hide(callback);

        magnifyingGlass.Hide();
        mask.Hide();
        
        customize.Show();
        settings.Show();
        friendsButton.Show();
        friendsList.Show();
        exit.Show();
        worldLabel.Show();

        // playButton and objective are hidden in both cases, because ShowLevel and ShowGate can
        // each display them.
        playButton.Hide();
        objective.Hide();

        // _selectedGate is still set at this point, so it tells which content was shown before it
        // is cleared below.
        if (_selectedGate == null)
        {
            HideLevel();
        }
        else
        {
            gateRequirement.Hide();
        }

        _selectedGate = null;

        GRInAppPurchase.OnItemPurchased -= OnItemPurchased;
    }

    // <------------ PROTECTED FUNCTIONS ------------>

    protected void ShowLevel()
    {
        levelName.Show(GameState.currentTower.displayName.ToLower());
        playButton.Show("play");

        objective.Show();

        // The chest counter reads collected/total, for example "2/3". Towers with no chests leave
        // it untouched.
        if (GameState.currentTower.chestCount > 0)
        {
            chests.Show(GameState.currentTower.collectedTreasureChests + "/" + GameState.currentTower.chestCount);
        }

        if (GameState.currentTower.isChallenge)
        {
            challengeReward.Show();
        }
    }

    protected void HideLevel()
    {
        levelName.Hide();
        chests.Hide();
        challengeReward.Hide();
    }

    protected void ShowGate()
    {
        // Progress is counted in the gate's world from ProgressKeeper's registry. For example, 4
        // collected against 6 required shows "4/6" with no play button, while 6 or more offers
        // "open gate".
        int collected_artifacts = ProgressKeeper.worldRegistry[_selectedGate.worldIndex].CollectedArtifacts();
        int collect_required = _selectedGate.artifacts;
        gateRequirement.Show(collected_artifacts + "/" + collect_required);
        if (collected_artifacts >= collect_required)
        {
            playButton.Show("open gate");
        }

        objective.Show(_selectedGate, collected_artifacts);
    }

    protected void OnItemPurchased(bool success)
    {
        // Failed purchases, and purchases made with no gate selected, are ignored. Otherwise the
        // gate unlocks and the menu hides.
        if (!success)
        {
            return;
        }

        if (_selectedGate == null)
        {
            return;
        }

        _selectedGate.Unlock(delegate ()
        { Hide(null); });
    }
}
