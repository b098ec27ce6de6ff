/*
 * Bobs a cloud up and down without end. Start and moveToNegativeDirection each pick a fresh random
 * duration of 2 to 5 seconds. Each tweens local Y to 19 and back to 0, then hands off to the
 * other.
 */
using UnityEngine;
using DG.Tweening;

public class CloudMovementController : MonoBehaviour
{
    float SpeedRando;
    private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        SpeedRando = Random.Range(2.0f, 5.0f);
        this.gameObject.transform.DOLocalMoveY(19, SpeedRando);

        // The delay equals the first tween's duration, so the return starts just as the rise ends.
        this.gameObject.transform.DOLocalMoveY(-0, SpeedRando).SetDelay(SpeedRando).OnComplete(moveToNegativeDirection);
        
    }

    private void moveToNegativeDirection()
    {
        SpeedRando = Random.Range(2.0f, 5.0f);
        this.gameObject.transform.DOLocalMoveY(19, SpeedRando);

        this.gameObject.transform.DOLocalMoveY(-0, SpeedRando).SetDelay(SpeedRando).OnComplete(Start);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
