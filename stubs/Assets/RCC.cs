// Stand-in for the car controller asset's RCC_CarControllerV3 and RCC_Camera: only the members
// the game's scripts call. There is no driving model; the host moves vehicles.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;

    // Stands the car upright where it is, keeping its heading.
    public void ResetCar()
    {
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        Debug.Log("car reset: " + gameObject.name);
    }

    public override string State => canControl ? "controllable" : "not controllable";
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player.transform;
    }

    public override string State => "following " + (playerCar == null ? "nothing" : playerCar.gameObject.name);
}
