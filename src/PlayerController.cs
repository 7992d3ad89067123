/*
 * Reads weapon input each frame: keys 1 and 2 set BulletLoad's bulletID, and holding space spawns
 * PrefabBullet at FirePosition, then locks firing for ReloadDelay seconds.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float ReloadDelay = 0.5f;
    private float pMoveSpeed = 0.5f;
    /// <summary>
    /// Cleared on each shot and reset by ActivateWeapons through Invoke, allowing one bullet per
    /// ReloadDelay.
    /// </summary>
    private bool WeaponActivated = true;
    private static BulletLoad bulletload;
    public GameObject PrefabBullet;
    public GameObject FirePosition;


    void Awake()
    {
        

    }


    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        PlayerShoot();
    }

    void UpdateAim()
    {
        var MoveDirection = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

        transform.Translate(MoveDirection * pMoveSpeed * Time.deltaTime);

        var targetDir = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // Atan2(x, y) is the clockwise angle from up, and 360 minus it gives the Z rotation; for
        // example, a target to the right gives 90, so 270 turns up toward the right.
        float angle = 360 - Mathf.Atan2(targetDir.x, targetDir.y) * Mathf.Rad2Deg;
        transform.eulerAngles = new Vector3(0, 0, angle);
    }

    void UpdateMotion()
    {
        Vector3 mousePosInPixel = Input.mousePosition;
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(mousePosInPixel);
        mousePos.z = 0;

        transform.position = mousePos;
    }

    void PlayerShoot()
    {

        if (Input.GetKey("1"))
        {
            GetComponent<BulletLoad>().bulletID = 1;//按下1键切换武器1
        }
        else if (Input.GetKey("2"))
        {
            GetComponent<BulletLoad>().bulletID = 2;//按下2键切换武器2
        }

        if (Input.GetKey("space")&& WeaponActivated==true )
        {
            // Spawns with the prefab's rotation, not the player's, so bullets fly along the
            // prefab's up axis.
            Instantiate(PrefabBullet, FirePosition.transform.position, PrefabBullet.transform.rotation);
            Debug.Log("生成子弹");

            WeaponActivated = false;
            Invoke("ActivateWeapons",ReloadDelay);
        }
    }

    void ActivateWeapons()
    {
        WeaponActivated = true;
    }


}
