/*
 * Reads three saved ability IDs on start, spawns the matching prefabs as children of this object,
 * then gathers every object tagged Ability in the scene into AbilityArr.
 */
using UnityEngine;

public class Abilities : MonoBehaviour
{
    public GameObject[] AllAbilities;

    public GameObject[] AbilityArr;

    public int[] IDS;

    private void Start()
    {
        // A key missing from PlayerPrefs reads as 0, so an unsaved slot spawns AllAbilities[0].
        IDS = new int[3];
        IDS[0] = PlayerPrefs.GetInt("Active0");
        IDS[1] = PlayerPrefs.GetInt("Active1");
        IDS[2] = PlayerPrefs.GetInt("Active2");

        // A stored ID of 10 leaves the slot empty; any other ID must be a valid index into
        // AllAbilities.
        if (IDS[0] != 10)
        {
            GameObject Ability = Instantiate(AllAbilities[IDS[0]], transform.position, Quaternion.identity);
            Ability.transform.parent = gameObject.transform;
        }

        if (IDS[1] != 10)
        {
            GameObject Ability = Instantiate(AllAbilities[IDS[1]], transform.position, Quaternion.identity);
            Ability.transform.parent = gameObject.transform;
        }
        if (IDS[2] != 10)
        {
            GameObject Ability = Instantiate(AllAbilities[IDS[2]], transform.position, Quaternion.identity);
            Ability.transform.parent = gameObject.transform;
        }

        // The tag search covers the whole scene, not only the children spawned above.
        AbilityArr = GameObject.FindGameObjectsWithTag("Ability");
    }
}
