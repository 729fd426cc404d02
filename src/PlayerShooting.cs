using UnityEngine;

/// <summary>
/// The player's weapon: once armed and firing, every fireRate seconds one bullet hits the nearest
/// enemy ahead within the weapon's range and width.
/// </summary>
public class PlayerShooting : MonoBehaviour
{
    public static PlayerShooting current;
    public WeaponObject[] weapons;

    WeaponObject weapon;
    int bullets;
    bool firing;
    float timer;

    void Awake()
    {
        current = this;
    }

    public void AddWeapon(int num, bool fire)
    {
        weapon = weapons[num];
        bullets = weapon.bullets;
        firing = fire;
        timer = 0f;
    }

    void Update()
    {
        if (weapon == null || !firing)
        {
            return;
        }
        timer += Time.deltaTime;
        if (timer < weapon.fireRate)
        {
            return;
        }
        timer = 0f;

        EnemyHealth target = FindTarget();
        if (target == null)
        {
            return;
        }
        target.TakeDamage(weapon.damage, target.transform.position);
        bullets--;
        if (bullets <= 0)
        {
            weapon = null;
        }
    }

    /// <summary>
    /// Dead enemies have their collider off, so shots pass them by.
    /// </summary>
    EnemyHealth FindTarget()
    {
        EnemyHealth nearest = null;
        float nearestDistance = float.MaxValue;
        Vector3 from = transform.position;
        foreach (EnemyHealth enemy in FindObjectsOfType<EnemyHealth>())
        {
            Vector3 d = enemy.transform.position - from;
            BoxCollider col = enemy.GetComponent<BoxCollider>();
            if (col == null || !col.enabled || d.z <= 0f || d.z > weapon.range)
            {
                continue;
            }
            if (Mathf.Abs(d.x) > weapon.rangeWidth.x || Mathf.Abs(d.y) > weapon.rangeWidth.y)
            {
                continue;
            }
            if (d.z < nearestDistance)
            {
                nearestDistance = d.z;
                nearest = enemy;
            }
        }
        return nearest;
    }
}
