using UnityEngine;


/// <summary>
/// Button that casts its booster from the player's stock.
/// </summary>
public class BoosterButton : MonoBehaviour {

    public SpellKind spell;
    public UIButton button;
    public UILabel countLabel;
    public UIProgressBar progressBar;
    public GameObject highlight;

    void Start() {
        SetSpell();
    }

    protected virtual void OnClick() {
        if (GameLogic.IsBoosterTutorialActive()) {
            BoosterPanel.ClearHighlightForAllButtons();
        }
        The.gameLogic.CastBooster(spell);
    }

    /// <summary>
    /// Shows the stock of the booster.
    /// </summary>
    internal virtual void SetSpell() {
        if (countLabel) {
            countLabel.text = GlobalLogic.GetBoosterCount(spell).ToString();
        }
    }

    protected void AnimateButton() {
        Animation buttonAnimation = GetComponent<Animation>();
        if (buttonAnimation) {
            buttonAnimation.Play();
        }
    }

    protected void SetProgress(float progress) {
        if (progressBar) {
            progressBar.value = progress;
        }
    }

    /// <summary>
    /// Shows or hides the highlight object. It is always switched at once: there is no tween to skip
    /// when immediate.
    /// </summary>
    public void SetHighlightedState(bool highlighted, bool immediate) {
        if (highlight) {
            highlight.SetActive(highlighted);
        }
    }

}
