using UnityEngine;
using TMPro;

namespace UnityStandardAssets.Utility
{
    [RequireComponent(typeof (TextMeshProUGUI))]
    public class FPSCounter : MonoBehaviour
    {
        const float measurePeriod = 0.5f;
        const string display = "{0} FPS";
        private int fpsAccumulator = 0;
        private float fpsNextPeriod = 0;
        private int fpsCurrent;
        private TextMeshProUGUI fpsText;

        void Start()
        {
            fpsNextPeriod = Time.realtimeSinceStartup + measurePeriod;
            fpsText = GetComponent<TextMeshProUGUI>();
        }


        // Update is called once per frame
        void Update()
        {
            // measure average frames per second
            fpsAccumulator++;
            if (Time.realtimeSinceStartup > fpsNextPeriod)
            {
                // The frame count is divided by the 0.5 s window, so 30 frames give 60 FPS.
                fpsCurrent = (int)(fpsAccumulator/measurePeriod);
                fpsAccumulator = 0;
                // Advancing by the period, rather than from now, keeps the windows on a fixed
                // schedule; after a hitch longer than a period the schedule starts again from now.
                fpsNextPeriod += measurePeriod;
                if (fpsNextPeriod < Time.realtimeSinceStartup) fpsNextPeriod = Time.realtimeSinceStartup + measurePeriod;
                fpsText.text = string.Format(display, fpsCurrent);
            }
        }
    }
}
