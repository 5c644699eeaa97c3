/*
 * Opens another game's store page, using the App Store on iOS and the market: scheme on Android;
 * other platforms do nothing.
 */
using UnityEngine;

public class MoreGames {

    public static void ZombieHarvesterRush () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Application.OpenURL("https://itunes.apple.com/us/app/car-mechanic-simulator-pro/id1099104469");
        }
        else if (Application.platform == RuntimePlatform.Android) {
            Application.OpenURL("market://details?id=com.dorvetro.zombieharvester");
        }
    }

}
