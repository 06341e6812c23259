/*
 * Moves this object along huong toward posTarGet while a timed click challenge runs on
 * RuongTarget. chay disables the target's Collider2D and, on timeout, restores it, calls BiPha and
 * destroys the parent, which removes this object too. Clicks drain thanhmau by 1/solan and pause
 * movement through checkclick. Emptying the bar destroys the parent early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ConSoi : MonoBehaviour
{
    public Transform posTarGet;
    public GameObject RuongTarget;
    public GameObject effectclick;
    public GameObject effectThanhCong;
    public int solan;
    public int timehoanthanh;
    public Image thanhmau;
    TouchCamera mcam;
    GameObject chano;
    public bool check;
    public bool checkclick;
    public Vector3 huong;

    void Start()
    {
        // The parent is what gets destroyed on a win or a timeout, so this object must have a parent.
        chano = transform.parent.gameObject;
        mcam = TouchCamera.instance;
        StartCoroutine(chay());
    }
    IEnumerator chay()
    {
        yield return new WaitForSeconds(0.1f);
        ControllerSound.sound.Sound5(15);
        if (check == false)
        {
            // check false places this sprite 19 orders below the target's sprite, and true places
            // it 12 above.
            GetComponent<SpriteRenderer>().sortingOrder = RuongTarget.GetComponent<SpriteRenderer>().sortingOrder - 19;
        }
        else if (check == true)
        {
            GetComponent<SpriteRenderer>().sortingOrder = RuongTarget.GetComponent<SpriteRenderer>().sortingOrder + 12;
        }
        RuongTarget.GetComponent<Collider2D>().enabled = false;
        // Subtracts the 0.1 s already waited, so the timeout counts timehoanthanh seconds from
        // Start.
        yield return new WaitForSeconds(timehoanthanh-0.1f);
        RuongTarget.GetComponent<Collider2D>().enabled = true;
        RuongTarget.GetComponent<RuongCS>().BiPha();
        mcam.khoa = true;
        Destroy(chano);
    }
    private void Update()
    {
        if(checkclick == false)
        {
            // Translate moves in local space at half of huong per second. Movement stays stopped
            // while checkclick is true.
            transform.Translate(huong * 0.5f * Time.deltaTime);
            // Arrival is tested only on an axis huong moves along. With huong (1,0,0), the object
            // stops once its x is within 0.1 of posTarGet's x, whatever its y is.
            if (Mathf.Abs(transform.position.x - posTarGet.position.x) < 0.1f && huong.x != 0)
            {
                checkclick = true;
            }
            else  if (Mathf.Abs(transform.position.y - posTarGet.position.y) < 0.1f && huong.y != 0)
            {
                checkclick = true;
            }
        }
    }
    private void OnMouseDown()
    {
        if (EventSystem.current.IsPointerOverGameObject(0) == false)
        {
            checkclick = true;
            // tratra clears checkclick after 0.3 s, so each click pauses the walk briefly. A click
            // after arrival also sets the object moving again.
            StartCoroutine(tratra());
            mcam.khoa = false;
            Instantiate(effectclick, new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0), Quaternion.identity);
            thanhmau.fillAmount -= 1f / solan;
            if (thanhmau.fillAmount <= 0.0001f)
            {
                Instantiate(effectThanhCong, transform.position, Quaternion.identity);
                RuongTarget.GetComponent<Collider2D>().enabled = true;
                mcam.khoa = true;
                // Destroying the parent removes this object and stops chay, so BiPha is not called
                // on this path.
                Destroy(chano.gameObject);
            }
            transform.localScale = new Vector3(transform.localScale.x + 0.1f, transform.localScale.y + 0.1f, 0);
        }
    }
    IEnumerator tratra()
    {
        yield return new WaitForSeconds(0.3f);
        checkclick = false;
    }
    private void OnMouseUp()
    {
        if (EventSystem.current.IsPointerOverGameObject(0) == false)
        {
            mcam.khoa = true;
            transform.localScale = new Vector3(transform.localScale.x - 0.1f, transform.localScale.y - 0.1f, 0);
        }
    }
}
