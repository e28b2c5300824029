/*
 * Shows the current civilisation stage: EvoUI sets the label to that stage's name and swaps the
 * image to the sprite at the same index in Diff.
 */
using UnityEngine;
using UnityEngine.UI;

public class Evolution : MonoBehaviour
{
    public Text Stage;
    public Sprite[] Diff;
    public Image StageImage;

    public void EvoUI(int stage)
    {
        // Only stages 0 through 6 are handled; any other value leaves both label and image
        // unchanged. Diff needs at least seven sprites, or the higher cases throw when reached.
        switch (stage)
        {
            case 0:
                Stage.text = "原始文明";
                StageImage.sprite = Diff[0]; break;
            case 1:
                Stage.text = "农业文明";
                StageImage.sprite = Diff[1]; break;
            case 2:
                Stage.text = "工业文明";
                StageImage.sprite = Diff[2]; break;
            case 3:
                Stage.text = "信息文明";
                StageImage.sprite = Diff[3]; break;
            case 4:
                Stage.text = "原子文明";
                StageImage.sprite = Diff[4]; break;
            case 5:
                Stage.text = "星际文明";
                StageImage.sprite = Diff[5]; break;
            case 6:
                Stage.text = "神级文明";
                StageImage.sprite = Diff[6]; break;
        }
    }
}
