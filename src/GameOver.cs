/*
 * Once IsDead is true, each frame writes a stage-specific message into the Text on GameOverUI,
 * moves that object into view, and schedules a load of the first scene in the build list three
 * seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameOver : MonoBehaviour
{
    public float TimeCd = 10;
    public GameObject GameOverUI;
    public bool IsDead;

    public int stage;
    public float time;


    // Update is called once per frame
    void Update()
    {
        if (IsDead == true)
        {
            // Stage values outside 0 to 6 keep whatever text was there before.
            switch(stage)
            {
                case 0: GameOverUI.GetComponent<Text>().text = "一颗星球默默地消逝了..."; break;
                case 1: GameOverUI.GetComponent<Text>().text = "嘿咻，嘿咻"; break;
                case 2: GameOverUI.GetComponent<Text>().text = "蒸汽机是谁发明的？"; break;
                case 3: GameOverUI.GetComponent<Text>().text = "程序猿也不是万能的"; break;
                case 4: GameOverUI.GetComponent<Text>().text = "嘿！我在这儿"; break;
                case 5: GameOverUI.GetComponent<Text>().text = "不过是只虫子而已"; break;
                case 6: GameOverUI.GetComponent<Text>().text = "我们可以谈谈..."; break;

            }
            GameOverUI.transform.localPosition = new Vector3(0, 5f, 0);
         
            // Update runs every frame while dead, so this check stops more than one pending load
            // from being queued.
            if (!IsInvoking("LoadScene"))
            {
                Invoke("LoadScene", 3f);
            }
        }
    }

    void LoadScene()//调用，切换场景
    {
        SceneManager.LoadScene(0);
    }
}
