/*
 * Tracks contact with two specifically named objects and turns it into Jin's StateL and StateR
 * each frame. The collision callbacks set i or j to 2 when a matching object touches inside a
 * window bounded by L, R and fixed coordinates. They clear i or j to 0 on exit, and Update reads
 * both values. Within this class a state of 2 is never lowered, so it persists once reached.
 */
using UnityEngine;

public class Phy_Velverio_039_JS : MonoBehaviour
{

    public int  i = 0;
    public int j = 0;
    public Transform R;
    public Transform L;
    public Phy_velverio_039_liu Jin;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // While IsDaiDian holds, j drives StateR and i can only raise StateL; with i at 0, StateL
        // keeps whatever value it had.
        if (Jin.IsDaiDian)
        {
            if (j == 2)
            {
                Jin.StateR = 2;
            }
            else if (j == 1)
            {
                if (Jin.StateR != 2)
                {
                    Jin.StateR = 1;
                }
            }
            else if (Jin.StateR != 2)
            {
                Jin.StateR = 0;
            }

            if (i == 2)
            {
                Jin.StateL = 2;
            }
            else if (i == 1)
            {
                if (Jin.StateL != 2)
                {
                    Jin.StateL = 1;
                }
            }
        }

        // The combined check runs only once StateL is 2; for example, i=2 and j=0 with StateR at 1
        // drops StateR to 0, while StateR at 2 stays 2.
        if (Jin.StateL != 2)
        {
            return;
        }

        if (i == 2 && j == 2)
        {
            Jin.StateR = 2;
        }
        else if ((i == 2 && j == 1) || (i == 1 && (j == 2 || j == 1)))
        {
            if (Jin.StateR != 2)
            {
                Jin.StateR = 1;
            }
        }
        else if (Jin.StateR != 2)
        {
            Jin.StateR = 0;
        }
    }


    private void OnCollisionEnter(Collision collision)
    {
        // Contacts count only while this object's x lies strictly between 0.11 and 0.1908, so a
        // hit at exactly 0.11 or 0.1908 is ignored.
        if (transform.position.x >= 0.1908f || transform.position.x <= 0.11f)
        {
            return;
        }
        // The other object's x must lie strictly between L and R, and this object's y must be
        // below 0.267.
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41232)
            && collision.transform.position.x < R.position.x
            && collision.transform.position.x > L.position.x
            && transform.position.y < 0.267f)
        {
            i = 2;
        }
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41272)
            && collision.transform.position.x < R.position.x
            && collision.transform.position.x > L.position.x
            && transform.position.y < 0.267f)
        {
            j = 2;
        }
        print(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41292));
    }



    private void OnCollisionStay(Collision collision)
    {
        // Repeats the Enter tests on every step of contact, so a touch that begins outside the
        // window still sets i or j once it moves inside.
        if (transform.position.x >= 0.1908f || transform.position.x <= 0.11f)
        {
            return;
        }
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41232)
            && collision.transform.position.x < R.position.x
            && collision.transform.position.x > L.position.x
            && transform.position.y < 0.267f)
        {
            i = 2;
            print(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41308) + i);
        }
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41272)
            && collision.transform.position.x < R.position.x
            && collision.transform.position.x > L.position.x
            && transform.position.y < 0.267f)
        {
            j = 2;
        }
        print(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41316));
    }

    private void OnCollisionExit(Collision collision)
    {
        // Exit clears by name alone, without the position tests, so leaving from anywhere resets i
        // or j to 0.
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41232))
        {
            i = 0;
        }
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41272))
        {
            j = 0;
        }
        print(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41332));
    }
}
