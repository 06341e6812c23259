/*
 * Runs a timed click challenge on a target carrying RuongCS and a Collider2D. Start layers child 0
 * against the target's sprite and spawns an appear effect. demtime then disables the target's
 * collider and, on timeout, restores it, calls BiPha and destroys this object. Clicks drain
 * thanhmau, and emptying it destroys this object early without BiPha. mcam.khoa is false while
 * pressed and true on release or finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ClickConVat : MonoBehaviour
{
    public GameObject ruongTarGet;
    public GameObject effectclick;
    public GameObject effectthanhcong;
    public GameObject efectXuatHien;
    public Image thanhmau;
    public int lanclick;
    public int timehanhhoanh;
    TouchCamera mcam;
    public bool checkoder;
    public int idamthanh;
    void Start()
    {
        mcam = TouchCamera.instance;
        if (checkoder == false)
        {
            // checkoder false puts child 0 nineteen orders below the target's sprite and true puts
            // it twelve above, so target order 20 gives 1 or 32.
            gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = ruongTarGet.GetComponent<SpriteRenderer>().sortingOrder - 19;
        }
        else if(checkoder == true)
        {
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = ruongTarGet.GetComponent<SpriteRenderer>().sortingOrder + 12;
        }
        Instantiate(efectXuatHien, gameObject.transform.GetChild(0).transform.position, Quaternion.identity);
        StartCoroutine(demtime());
    }
    IEnumerator demtime()
    {
        yield return new WaitForSeconds(0.1f);
        ControllerSound.sound.Sound5(idamthanh);
        ruongTarGet.GetComponent<Collider2D>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        // The 0.1 s already waited is subtracted, so the timeout counts from Start: timehanhhoanh
        // 5 waits 4.9 s here.
        yield return new WaitForSeconds(timehanhhoanh-0.1f);
        ruongTarGet.GetComponent<Collider2D>().enabled = true;
        ruongTarGet.GetComponent<RuongCS>().BiPha();
        mcam.khoa = true;
        Destroy(gameObject);
    }
    private void OnMouseDown()
    {
        if (EventSystem.current.IsPointerOverGameObject(0) == false)
        {
            mcam.khoa = false;
            // With lanclick 4 each click removes 0.25. The 0.0001 tolerance lets float sums such
            // as three thirds count as empty.
            thanhmau.fillAmount -= 1f / lanclick;
            Instantiate(effectclick, new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0), Quaternion.identity);
            if (thanhmau.fillAmount <= 0.0001f)
            {
                Instantiate(effectthanhcong, transform.GetChild(0).transform.position, Quaternion.identity);
                ruongTarGet.GetComponent<Collider2D>().enabled = true;
                mcam.khoa = true;
                Destroy(gameObject);
            }
            // Destroy takes effect at the end of the frame, so this growth still runs on the final
            // click. OnMouseUp shrinks by the same 0.1.
            transform.localScale = new Vector3(transform.localScale.x + 0.1f, transform.localScale.y + 0.1f, 0);
        }
    }
    private void OnMouseUp()
    {
        if(EventSystem.current.IsPointerOverGameObject(0) == false)
        {
            mcam.khoa = true;
            transform.localScale = new Vector3(transform.localScale.x - 0.1f, transform.localScale.y - 0.1f, 0);
        }
    }
}
