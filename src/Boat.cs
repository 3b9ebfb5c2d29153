using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves the boat between the left and right banks on arrow keys; step is 1 on the left bank and 2
/// on the right once the move tween ends.
/// </summary>
public class Boat : MonoBehaviour
{
    public GameObject tipL;
    public GameObject tipR;
    public GameObject boat;
    public ObjMove objmove;
    public bool isobj;
    public int id;
    public int step = 1;
    public bool facingRight = true;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow)) { 

            // Step and the win check run only when the 1-second move completes, so the bank rules
            // see the boat's bank only after it docks.
            boat.transform.DOMove(tipL.transform.position, 1f).OnComplete(() =>
            {
                
                step = 1;
                GameManager.Instance.CheckGameWin();

            });
            // A negative x scale means facing right; flipping keeps the sprite facing the
            // direction of travel.
            if (gameObject.transform.localScale.x < 0) { 
                flip();
            }
            // Child 0 is taken to be the boat's own content; a second child is a carried item,
            // whose step is set so its next click unloads onto this bank (2 left, 3 right); one still
            // jumping off (canClick false) keeps the bank step its unload set.
            if (boat.transform.childCount > 1 && boat.transform.GetChild(1).GetComponent<ObjMove>().canClick) {

               
                boat.transform.GetChild(1).GetComponent<ObjMove>().step = 2;
            }
        }else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
           

            boat.transform.DOMove(tipR.transform.position, 1f).OnComplete(() =>
            {
               
                step = 2;
                GameManager.Instance.CheckGameWin();

            });
            if (gameObject.transform.localScale.x > 0)
            {
                flip();
            }
            if (boat.transform.childCount > 1 && boat.transform.GetChild(1).GetComponent<ObjMove>().canClick)
            {


                boat.transform.GetChild(1).GetComponent<ObjMove>().step = 3;
            }

        }
        
    }

    private void flip() {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    
}
