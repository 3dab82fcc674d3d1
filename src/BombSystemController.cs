/*
 * Keeps the bomb count, shown in a tagged UI text, in step with the bomb button. Gaining a bomb
 * re-enables the button. Spending the last one hides the bomb selection, switches clicks back to
 * sword throws with ball rotation on, and disables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BombSystemController : MonoBehaviour
{
    Text AmountAvailableText;
    int amountAvailable;
    GameObject bombSelection;
    TouchHandler touchHandler;
    Button bombButton;
    // Start is called before the first frame update
    void Start()
    {
        AmountAvailableText = GameObject.FindGameObjectWithTag(Statics.BOMB_AMOUNT_TEXT_TAG).GetComponent<Text>();
        bombSelection = GameObject.FindGameObjectWithTag(Statics.BOMB_SELECTION_TAG);
        bombSelection.SetActive(false);
        touchHandler = GameObject.FindGameObjectWithTag(Statics.INPUT_LAYER_TAG).GetComponent<TouchHandler>();
        bombButton = GameObject.FindGameObjectWithTag(Statics.BOMB_BUTTON_TAG).GetComponent<Button>();
        // The starting count is parsed from the text's initial content, so that text must hold an
        // integer or Start throws.
        amountAvailable = int.Parse(AmountAvailableText.text);
    }

    public void consumeBomb() {
        amountAvailable--;
        AmountAvailableText.text = amountAvailable.ToString();
        if(amountAvailable == 0) {
            bombSelection.SetActive(false);
            touchHandler.setRotatorItem(true);
            touchHandler.setCurrentThrowIndex(Statics.SWORD_THROW_INDEX);
            bombButton.interactable = false;
        }
    }

    public void gainBomb() {
        amountAvailable++;
        AmountAvailableText.text = amountAvailable.ToString();
        bombButton.interactable = true;
    }
}
