/*
 * Moves one item between the banks and the boat on click, with step as its state: 1 on the left
 * bank, 2 aboard to unload left, 3 aboard to unload right, 4 on the right bank, 5 blocks clicks.
 * Each move is a DOTween jump whose completion reparents the item, reports the move to GameManager
 * through CheckGame and updates the Boat fields objmove and isobj, which keep the boat to one
 * passenger. Boat switches a carried item's step between 2 and 3 as it crosses.
 */
using UnityEngine;
using DG.Tweening;

public class ObjMove : MonoBehaviour
{
    public GameObject Obj;
    public GameObject tipObjL;
    public GameObject tipObjR;
    public GameObject tipBoatObj;

    public Boat boat;
    public int step = 1;
    public int id = 1;
    public int currentPos = 1;
    public bool canClick = true;



    private void OnMouseDown()
    {
        // canClick is false during every jump, so a click mid-flight does nothing.
        if (!canClick) {
            return;
        }
        // Loading needs an empty boat whose step is the item's bank (1 left, 2 right); isobj is set
        // at once so a second item clicked during the jump cannot also board.
        if (step == 1 && boat.objmove == null && boat.isobj == false && boat.step == 1)
        {   
            boat.isobj = true;
            canClick = false;
            Obj.transform.DOJump(tipBoatObj.transform.position, 5f, 1, 1f).OnComplete(() =>
            {
                // Taking the boat slot's parent makes the item ride along with the boat's DOMove.
                gameObject.transform.parent = tipBoatObj.transform.parent;

                GameManager.Instance.CheckGame(1, id);

                boat.objmove = gameObject.transform.GetComponent<ObjMove>();
                canClick = true;
                // step becomes 2 only after landing; an arrow press later sets 2 or 3 by the bank
                // reached.
                step = 2;

            });

        }
        else if(step == 2)
        {
            canClick = false;
            Obj.transform.DOJump(tipObjL.transform.position, 5f, 1, 1f).OnComplete(() =>
            {

                // Clearing the parent leaves the item on the bank when the boat moves off.
                gameObject.transform.parent = null;
                boat.objmove = null;
                GameManager.Instance.CheckGame(4, id);
                currentPos = 1;
                canClick = true;
                boat.isobj = false;
                
               
            });
            // step is set before the jump ends, but canClick still blocks clicks until landing.
            step = 1;
           
            
        }
        else if (step == 3)
        {
            canClick = false;

            Obj.transform.DOJump(tipObjR.transform.position, 5f, 1, 1f).OnComplete(() =>
            {
               
                gameObject.transform.parent = null;
                boat.objmove = null;
                GameManager.Instance.CheckGame(2, id);
                currentPos = 2;
                canClick = true;
               // Only right-bank unloads check for a win, since the last item arrives there.
               GameManager.Instance.CheckGameWin();
                boat.isobj = false;

            });
            step = 4;
          
        } else if (step == 4 && boat.objmove == null && boat.isobj == false && boat.step == 2)
        {

            boat.isobj = true;
            canClick = false;
            Obj.transform.DOJump(tipBoatObj.transform.position, 5f, 1, 1f).OnComplete(() =>
            {
                gameObject.transform.parent = tipBoatObj.transform.parent;

                canClick = true;

                step = 3;
                GameManager.Instance.CheckGame(3, id);
                boat.objmove = gameObject.transform.GetComponent<ObjMove>();

            });
            
            
        } else if (step == 5)
        {
            // step 5 only disables clicks; nothing in this class sets it.
            canClick = false;
        }
    }
}
