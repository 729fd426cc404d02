/*
 * A ScriptableObject asset that holds one weapon's stats: name, description, cost, fire rate,
 * damage, range, range width, scatter, bullet count and color.
 */
using UnityEngine;
using System;

[Serializable]
public class WeaponObject : ScriptableObject
{
    
    public string weaponName = "Weapon Name Here";
    public string description;

    public int cost = 50;
    public float fireRate = 0.5f;
    public int damage = 10;
    public float range = 100f;
    public Vector2 rangeWidth = new Vector2(0.1f, 0.1f);
    public Vector3 fireScatter = new Vector3(0f, 0f, 1f);
    public int bullets = 100;
    public Color color = Color.yellow;

}
