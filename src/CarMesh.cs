/*
 * Routes trigger contacts on the car's collider to Car by the other collider's tag; any other tag
 * is ignored.
 */
using UnityEngine;

public class CarMesh : MonoBehaviour
{
    public Car Car;


    private void OnTriggerEnter(Collider obj)
    {
        switch (obj.tag)
        {
            case "Collect":
                Car.SetCollect(obj.transform);
              
                break;

            case "Ride":
                Car.SetRide(obj.transform);

                break;

            case "Collision":
                Car.BreakRoad(obj.transform);
                break;

            case "Tutorial":
                Car.SetTutorial(obj.transform);
                break;
        }
    }
}
