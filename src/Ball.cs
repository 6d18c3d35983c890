/*
 * A physics ball that a repeating coroutine pushes toward a random point near LocalGoal, while its
 * shadow follows it on the field. Each Touch counts a hit and kicks it upward until the count
 * reaches touchToDestroy. At that count DestroyBall drives it to VisitorGoal and reports a goal.
 * If it first gets within 1 unit in z of its target, GoalPost ends its life instead. The
 * destroying flag lets only one of these two endings run. Either ending deactivates the ball and
 * disables the component, and ResetBall brings it back for reuse.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class Ball : MonoBehaviour
{
    /// <summary>
    /// Each value is the number of touches needed; Touch casts it to int for the comparison.
    /// </summary>
    public enum BALL_TYPES_TOUCH
    {
            BALL1 = 1,
            BALL2 = 2,
            BALL3 = 3, 
            BALL4 = 4,
            BALL5 = 5,
    }
    [SerializeField]
    float forceY = 5;
    [SerializeField]
    float MinRandomForceX = -5;
    [SerializeField]
    float MaxRandomForceX = 5;

    [SerializeField]
    protected BALL_TYPES_TOUCH touchToDestroy = BALL_TYPES_TOUCH.BALL1;

    [SerializeField]
    int touchs;

    /// <summary>
    /// Half-width of the random x offset around LocalGoal, so the target x lies within 4 units
    /// either side.
    /// </summary>
    float RANGE_MOVE_LOCAL = 4f;

    [SerializeField]
    float velocityDestroy = 10;
    [SerializeField]
    float velocityRun = 10;
    bool destroying;
    SphereCollider sphereCollider { get { return GetComponent<SphereCollider>(); } }
    public GameObject VisitorGoal;
    public GameObject LocalGoal;

    [SerializeField]
    Vector3 finalPosition;

    public GameObject field;
    public GameObject shadow;

    public float BonusTime;

    /// <summary>
    /// Set when no GameManager exists; it stops the shadow update and ends the movement loop.
    /// </summary>
    bool disabled;
    void Start()
    {
        // Without a GameManager the ball only falls under physics and removes itself after 20
        // seconds.
        if (GameManager.instance == null)
        {
            disabled = true;
            Destroy(this.gameObject, 20);
            return;
        }
        StartCoroutine("MoveBallCorroutine");
    }

    void FixedUpdate()
    {
        if (disabled) return;
        moveShadow();
    }

    void moveShadow()
    {
        Vector3 shadowPos = shadow.transform.position;
        // The shadow stays 0.1 above the field and copies the ball's x and z.
        shadowPos.y = field.transform.position.y + 0.1f;

        shadowPos.x = transform.position.x;
        shadowPos.z = transform.position.z;
        shadow.transform.position = shadowPos;
    }

	/// <summary>
	/// Restores every per-life flag and the touch count, so a ball left inactive by DestroyBall or
	/// GoalPost can be spawned again at position.
	/// </summary>
	public void ResetBall (Vector3 position) 
	{
        transform.position = position;
        transform.rotation = Quaternion.identity;
        GetComponent<Rigidbody>().isKinematic = true;
        touchs = 0;
        enabled = true;
        disabled = false;
        destroying = false;
        // Reactivation must come before StartCoroutine, because Unity does not start coroutines on
        // an inactive GameObject.
        gameObject.SetActive(true);
        moveShadow();
        shadow.SetActive(true);
        GetComponent<Rigidbody>().isKinematic = false;
        StartCoroutine("MoveBallCorroutine");
    }

    IEnumerator MoveBallCorroutine()
    {
        // The target is picked once per life, and deactivation stops this loop until ResetBall
        // starts it again.
        finalPosition = LocalGoal.transform.position + new Vector3(Random.Range(-RANGE_MOVE_LOCAL,RANGE_MOVE_LOCAL), 0, 0);
        while (!disabled)
        {
            moveToLocalGoal();
            yield return new WaitForSeconds(0.1f);
        }
    }

    void moveToLocalGoal()
    {
        if (destroying) return;

        // Only the z distance decides arrival. Force is the offset times velocityRun, with x
        // scaled by 1.5 and y dropped: 20 units short in z with velocityRun 10 gives a z force of
        // 200.
        if (Mathf.Abs(finalPosition.z - this.transform.position.z) > 1)
        {
            Vector3 direction = finalPosition - this.transform.position;
            Vector3 nextPosition = direction * velocityRun;
            GetComponent<Rigidbody>().AddForce(nextPosition.x*1.5f, 0, nextPosition.z, ForceMode.Force);
        }
        else
            GoalPost();
    }

    public void Touch()
    {
        touchs++;
        // With BALL3 the third touch starts destruction. Earlier touches, or touches after
        // destruction has begun, get a random sideways impulse and forceY both upward and along z.
        if (!destroying && touchs >= (int)touchToDestroy)
        {
            StartCoroutine("DestroyBall");
        }
        else
        {
            GetComponent<Rigidbody>().AddForce(Random.Range(MinRandomForceX, MaxRandomForceX), forceY,forceY, ForceMode.Impulse);
        }
        GameManager.instance.PlayKick();
    }

    IEnumerator DisableTemporaly() 
    {
        sphereCollider.enabled = false;
        yield return new WaitForSeconds(0.5f);
        sphereCollider.enabled = true;
    }

    IEnumerator DestroyBall()
    {
        // Setting destroying first also makes moveToLocalGoal stop steering, so GoalPost cannot
        // run during the flight.
        if (!destroying)
        {
            destroying = true;
            Debug.Log("VisitorGoal.transform.position.z - transform.position.z: " + (VisitorGoal.transform.position.z - transform.position.z));

            // Each frame adds force and spin toward VisitorGoal until the ball is within 10 units
            // of it in z.
            while (Mathf.Abs(VisitorGoal.transform.position.z - this.transform.position.z) > 10)
            {
                Vector3 direction = VisitorGoal.transform.position - this.transform.position;
                Vector3 nextPosition = direction * velocityDestroy;
                GetComponent<Rigidbody>().AddForce(nextPosition.x, nextPosition.y, nextPosition.z, ForceMode.Force);
                GetComponent<Rigidbody>().AddRelativeTorque(nextPosition * 100, ForceMode.Impulse);
                yield return null;
            }
            shadow.SetActive(false);
            GameManager.instance.Goal(BonusTime);
            this.gameObject.SetActive(false);
            // A disabled component is the mark BallsGenerator uses to pick this ball for reuse.
            enabled = false;
        }

    }

    void GoalPost()
    {
        if (!destroying)
        {
            destroying = true;
            // Reaching the local end always removes the ball. GoalPost is reported only within 7
            // units of LocalGoal in x and 6 in y.
            if (Mathf.Abs(LocalGoal.transform.position.x - this.transform.position.x) < 7)
            {
                if (Mathf.Abs(LocalGoal.transform.position.y - this.transform.position.y) < 6)
                {

                    GameManager.instance.GoalPost(BonusTime);
                }

            }

            this.gameObject.SetActive(false);
            enabled = false;
            shadow.SetActive(false);
        }

    }
}
