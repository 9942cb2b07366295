/*
 * Runs a looping corridor: when the first player object passes x 35 or -35, both objects shift 70
 * units back and a new layout is rolled. Going right through a normal layout or left through an
 * anomalous one advances stage, and the other direction resets it to 0. Replacement decides at
 * even odds whether one poster is mirrored, then shows the sprite for the current stage.
 */
using UnityEngine;

public class IhenManager : MonoBehaviour
{
    [SerializeField]GameObject[] _playerObject;
    [SerializeField] SpriteRenderer[] poster;
    [SerializeField] SpriteRenderer defalutStage;
    [SerializeField] Sprite[] no_stage;
    int rand;
    int stage;

    bool isAnomaly;

    // Start is called before the first frame update
    void Start()
    {
        defalutStage = GetComponent<SpriteRenderer>();
        Replacement();
    }

    // Update is called once per frame
    void Update()
    {
        // At stage 9 with a normal layout, the right edge stops wrapping, so the player walks on
        // past x 35.
        if(_playerObject[0].transform.position.x > 35 && (stage < 9 || isAnomaly))
        {
            _playerObject[0].transform.Translate(-70, 0, transform.position.z);
            _playerObject[1].transform.Translate(-70, 0, transform.position.z);
            if (!isAnomaly && stage < 10)
            {
                stage++;
            }
            else if(isAnomaly)
            {
                stage = 0;
            }
            Replacement();
        }

        if(_playerObject[0].transform.position.x < -35 )
        {
            _playerObject[0].transform.Translate(70, 0, transform.position.z);
            _playerObject[1].transform.Translate(70, 0, transform.position.z);
            // Example: at stage 3 with an anomalous layout, leaving left gives stage 4; with a
            // normal layout it would give 0.
            if (isAnomaly && stage < 10)
            {
                stage++;
            }
            else if(!isAnomaly)
            {
                stage = 0;
            }

            Replacement();
        }
    }

    void Replacement()
    {
        if(Random.Range(0,2)== 0)
        {
            isAnomaly = true;
        }
        else
        {
            isAnomaly = false;
        }

        // This clears the poster mirrored on the last roll before any new pick; rand starts at 0.
        poster[rand].flipX = false;
        if (isAnomaly)
        {
            rand = Random.Range(0, poster.Length);
            poster[rand].flipX = true;
        }

        if (stage < 10)
        {
            defalutStage.sprite = no_stage[stage];
        }
    }
}
