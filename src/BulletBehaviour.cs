/*
 * Moves a bullet along its local up axis each frame, and removes it after LifeTime seconds or when
 * it touches an Enemy-tagged object.
 */
using UnityEngine;


public class BulletBehaviour : MonoBehaviour, Bullet//调用Bullet接口
{

    public float Speed = 20.0f;//子弹速度
    public float LifeTime = 5.0f;
    public  Vector3 Direction;

    void Start()
    {
        Invoke("DestroyBullet", LifeTime);
    }

    // Update is called once per frame
    void Update()
    {
        // Heading comes from the rotation the bullet was spawned with; Speed is in units per
        // second.
        transform.position += transform.up * Speed * Time.smoothDeltaTime;

    }

    public void DestroyBullet()
    {
        Destroy(gameObject);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        TriggerCheck(collision.gameObject);
    }

    public void TriggerCheck(GameObject g)
    {
        // Objects named Player are only logged, so bullets pass through the shooter.
        if (g.name == "Player")
        {
            Debug.Log("Bullet Hit Player");
            return;
        }

        if (g.tag=="Enemy")
        {
            DestroyBullet();
        }
    }


}
