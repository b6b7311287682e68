/*
 * Timed integration test for swiping. It records the scout with the greatest x, sends RightSwipe
 * to the TouchManager, expects a different scout to lead, sends LeftSwipe, expects the recorded
 * scout to lead again, and then passes. The steps are scheduled one second apart.
 */
using System.Linq;
using UnityEngine;

public class SwipingTest : MonoBehaviour {

    Scout FirstScout;
	// Use this for initialization
	void Start () {
        Invoke("SaveFirstScout", 1f);
        Invoke("InputRight", 2f);
        Invoke("CompareNotEqualFirstScout", 3f);
        Invoke("InputLeft", 4f);
        Invoke("CompareEqualFirstScout", 5f);
        Invoke("Pass", 6f);
    }
    void InputRight()
    {
        FindObjectOfType<TouchManager>().SendMessage("RightSwipe");
    }
    void InputLeft()
    {
        FindObjectOfType<TouchManager>().SendMessage("LeftSwipe");
    }
    void SaveFirstScout()
    {
        // OrderBy sorts by x in ascending order, so Last() picks the largest x; Last() throws if
        // the troop has no scouts.
        FirstScout = FindObjectOfType<Troop>().scouts.OrderBy(x => x.transform.position.x).Last();
    }
    void CompareNotEqualFirstScout()
    {
        if (FirstScout == FindObjectOfType<Troop>().scouts.OrderBy(x => x.transform.position.x).Last())
        {
            IntegrationTest.Fail(gameObject);
        }
    }
    void CompareEqualFirstScout()
    {
        if (FirstScout != FindObjectOfType<Troop>().scouts.OrderBy(x => x.transform.position.x).Last())
        {
            IntegrationTest.Fail(gameObject);
        }
    }

    void Pass()
    {
        IntegrationTest.Pass(gameObject);
    }
}
