/*
 * Runs each scenario from a fresh level, then checks which objects a player would see as active
 * after the door, the parking spots or the pause menu.
 */
using Xunit;
using static Play;

// The slips mended in the gameplay scripts, each seen as a player meets it.
public class MendTests
{
    [Fact]
    public void DoorFlaggedThirdPerson_HandsBackToTheOnFootPlayer()
    {
        Level.Started(1);
        var door = Obj("Door").GetComponent<PlayerEntering_Car>();
        // Both flags are flipped before the policeman reaches the door, so the hand-over goes back
        // on foot instead of to a car.
        door.enableCarControls = false;
        door.enableThirdPersonControl = true;
        Run("enter Policeman Door", "wait 2");
        Assert.True(Active("Policeman") && Active("ThirdPersonCamera") && Active("ThirdPersonControls"));
        Assert.False(Active("RcMainCam") || Active("RccCanvas") || Active("Door"));
    }

    [Fact]
    public void Levels2And7_DoorHandsThePoliceCarOver_ParkingSwapsItForTheTruck()
    {
        foreach (int level in new[] { 2, 7 })
        {
            Level.Started(level);
            Run("enter Policeman Door", "wait 2");
            Assert.True(Obj("PoliceCar").GetComponent<RCC_CarControllerV3>().canControl);
            // On these levels, parking the police car swaps it for the truck 3.1 s later, and the
            // driving camera follows the truck.
            Run("enter PoliceCar Parking1", "wait 3.1");
            Assert.False(Active("PoliceCar"));
            Assert.True(Active("Truck"));
            Assert.Equal(Obj("Truck").transform, Obj("RcMainCam").GetComponent<RCC_Camera>().playerCar);
        }
    }

    [Fact]
    public void IntermediateParking_BringsTheDrivingCameraBackAfter3s()
    {
        Level.Started(1);
        Run("enter Policeman Door", "wait 2", "enter Truck Parking1", "wait 2.1", "wait 3");
        Assert.True(Active("RcMainCam"));
        Assert.False(Active("EndCamera"));
    }

    [Fact]
    public void HelicopterLevel_ResumeKeepsTheSecondButtonHidden()
    {
        // Start, not Started: escape comes during the intro, and Resume must not bring Reset up.
        Level.Start(5);
        Run("key escape", "click Resume");
        Assert.True(Active("Pause"));
        Assert.False(Active("Reset"));
    }
}
