/*
 * Contract for bullets: self-destruction and reacting to trigger contacts.
 */
using UnityEngine;

public interface Bullet           
{
    void DestroyBullet();
    void TriggerCheck(GameObject g);
    void OnTriggerEnter2D(Collider2D collision);
}
