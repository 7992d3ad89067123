/*
 * Every physics step sets the sibling PlayerController's bullet prefab to match bulletID, which
 * PlayerController changes from the 1 and 2 keys.
 */
using UnityEngine;

public class BulletLoad : MonoBehaviour
{
    public int bulletID = 1;
   


    // Update is called once per frame
    void FixedUpdate()
    {
        LoadBulletType(bulletID);
    }

    public void LoadBulletType(int bulletID)
    {
        // IDs other than 1 or 2 leave the current prefab unchanged.
        switch (bulletID)
        {
            case 1:
                //Weapon1
                GetComponent<PlayerController>().PrefabBullet = Resources.Load<GameObject>("Prefabs/Bullet_1");
                break;

            case 2:
                //Weapon2
                GetComponent<PlayerController>().PrefabBullet = Resources.Load<GameObject>("Prefabs/Bullet_2");
                break;

        }
    }


}
