/*
 * Steps a group of two cards one slot along a five-slot cycle, tracked by the middle, left, right,
 * spareRight and spareLeft flags on the CardProperty of each of its first two children.
 * MoveToRight and MoveToLeft read only child 0's flag, make the object active and start one
 * coroutine. After one second that coroutine moves both children's flags to the next slot and, for
 * most left moves, snaps the children to a fixed local position and the parent back to the origin.
 * Coroutine names do not match the slot they move to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MovementScript : MonoBehaviour
{
    /// <summary>
    /// Must already hold at least two entries before Start runs, since Start writes indexes 0 and 1
    /// and does not resize the array.
    /// </summary>
    public CardProperty[] cardProperty;
    private Coroutine rightCo, leftCo, middleCo, spareLeftCo, spareRightCo;

    void Start()
    {
        cardProperty[0] = this.gameObject.transform.GetChild(0).GetComponent<CardProperty>();
        cardProperty[1] = this.gameObject.transform.GetChild(1).GetComponent<CardProperty>();

    }

    // Update is called once per frame
    void Update()
    {
        

    }

    /// <summary>
    /// Right cycle: left to middle, middle to right, right to spareRight, spareRight to spareLeft,
    /// spareLeft back to left. The first matching flag wins if child 0 has several set, and with
    /// none set nothing starts.
    /// </summary>
    public void MoveToRight()
    {
        // Activating first is needed because Unity will not start a coroutine on an inactive
        // object, and an earlier move may have hidden it.
        this.gameObject.SetActive(true);
        if (cardProperty[0].middleCard)
            middleCo = StartCoroutine(middle());
        else if (cardProperty[0].leftCard)
            leftCo = StartCoroutine(left());
        else if (cardProperty[0].rightCard)
            rightCo = StartCoroutine(right());
        else if (cardProperty[0].spareRightCard)
            spareRightCo = StartCoroutine(spareRight());
        else if (cardProperty[0].spareLeftCard)
            spareLeftCo = StartCoroutine(spareLeft());
    }
    /// <summary>
    /// Left cycle is the reverse: spareRight to right, right to middle, middle to left, left to
    /// spareLeft, spareLeft to spareRight.
    /// </summary>
    public void MoveToLeft()
    {
        this.gameObject.SetActive(true);
        if (cardProperty[0].spareRightCard)
            middleCo = StartCoroutine(middle2());
        else if (cardProperty[0].rightCard)
            leftCo = StartCoroutine(left2());
        else if (cardProperty[0].middleCard)
            spareLeftCo = StartCoroutine(spareLeft2());
        else if (cardProperty[0].leftCard)
            spareRightCo = StartCoroutine(spareRight2());
        else if (cardProperty[0].spareLeftCard)
            rightCo = StartCoroutine(right2());
    }
    /// <summary>
    /// Moves middle to left, placing both children at x -250.
    /// </summary>
    IEnumerator spareLeft2()
    {
        yield return new WaitForSeconds(1);
        transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector3(-250f,-36f,0f);
        transform.GetChild(1).GetComponent<RectTransform>().transform.localPosition = new Vector3(-250f,-36f,0f);

        transform.GetComponent<RectTransform>().localPosition = new Vector3(0f,0f,0f);
        cardProperty[0].middleCard=false;
        cardProperty[0].leftCard=true;
        cardProperty[1].middleCard=false;
        cardProperty[1].leftCard=true;


    }
    IEnumerator spareRight2()
    {
        yield return new WaitForSeconds(1);
        // Hides the group at spareLeft; the flag and position lines below still run because no
        // yield follows this call.
        this.gameObject.SetActive(false);

        cardProperty[0].leftCard=false;
        cardProperty[0].spareLeftCard=true;
        cardProperty[1].leftCard=false;
        cardProperty[1].spareLeftCard=true;

           transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector3(-400f,-36f,0f);
        transform.GetChild(1).GetComponent<RectTransform>().transform.localPosition = new Vector3(-400f,-36f,0f);
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0f,0f,0f);
    }
    IEnumerator right2()
    {
        yield return new WaitForSeconds(1);
        this.gameObject.SetActive(false);
        // Children are switched on while the parent stays inactive, so they show only once a later
        // move reactivates the parent.
        transform.GetChild(0).gameObject.GetComponent<Image>().gameObject.SetActive(true);
        transform.GetChild(1).gameObject.GetComponent<Image>().gameObject.SetActive(true);

          transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector3(380f,-36f,0f);
        transform.GetChild(1).GetComponent<RectTransform>().transform.localPosition = new Vector3(380f,-36f,0f);
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0f,0f,0f);
        cardProperty[0].spareLeftCard=false;
        cardProperty[0].spareRightCard=true;
        cardProperty[1].spareRightCard=true;
        cardProperty[1].spareLeftCard=false;
    }
    /// <summary>
    /// Moves right to middle, the only slot placed at y -76 rather than -36.
    /// </summary>
    IEnumerator left2()
    {
        yield return new WaitForSeconds(1);

        transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector3(20f,-76f,0f);
        transform.GetChild(1).GetComponent<RectTransform>().transform.localPosition = new Vector3(20f,-76f,0f);
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0f,0f,0f);
        cardProperty[0].middleCard=true;
        cardProperty[0].rightCard=false;
        cardProperty[1].middleCard=true;
        cardProperty[1].rightCard=false;

        
    }
    /// <summary>
    /// Moves spareRight to right at x 280.
    /// </summary>
    IEnumerator middle2()
    {
        yield return new WaitForSeconds(1);
        transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector3(280f,-36f,0f);
        transform.GetChild(1).GetComponent<RectTransform>().transform.localPosition = new Vector3(280f,-36f,0f);
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0f,0f,0f);
        cardProperty[0].spareRightCard=false;
        cardProperty[0].rightCard=true;
        cardProperty[1].rightCard=true;
        cardProperty[1].spareRightCard=false;


        
    }
    /// <summary>
    /// Moves spareLeft to left, keeping the children's current local positions.
    /// </summary>
    IEnumerator spareLeft()
    {
        yield return new WaitForSeconds(1);

        transform.GetComponent<RectTransform>().localPosition = new Vector3(0f,0f,0f);
        cardProperty[0].spareLeftCard=false;
        cardProperty[0].leftCard=true;
        cardProperty[1].spareLeftCard=false;
        cardProperty[1].leftCard=true;


    }
    IEnumerator spareRight()
    {
        yield return new WaitForSeconds(1);
        this.gameObject.SetActive(false);

        transform.GetChild(0).gameObject.GetComponent<Image>().gameObject.SetActive(true);
        transform.GetChild(1).gameObject.GetComponent<Image>().gameObject.SetActive(true);
        cardProperty[0].spareRightCard=false;
        cardProperty[0].spareLeftCard=true;
        cardProperty[1].spareRightCard=false;
        cardProperty[1].spareLeftCard=true;
        


    }
    /// <summary>
    /// Moves right to spareRight and hides the group.
    /// </summary>
    IEnumerator right()
    {
        yield return new WaitForSeconds(1);
        this.gameObject.SetActive(false);
        cardProperty[0].spareRightCard=true;
        cardProperty[0].rightCard=false;
        cardProperty[1].spareRightCard=true;
        cardProperty[1].rightCard=false;

        

        
    }
    /// <summary>
    /// Moves left to middle by flags only; no position changes.
    /// </summary>
    IEnumerator left()
    {
        yield return new WaitForSeconds(1);
        cardProperty[0].middleCard=true;
        cardProperty[0].leftCard=false;
        cardProperty[1].middleCard=true;
        cardProperty[1].leftCard=false;
    }
    /// <summary>
    /// Moves middle to right by flags only.
    /// </summary>
    IEnumerator middle()
    {
        yield return new WaitForSeconds(1);
        cardProperty[0].middleCard=false;
        cardProperty[0].rightCard=true;
        cardProperty[1].middleCard=false;
        cardProperty[1].rightCard=true;

        
    }

   
}
