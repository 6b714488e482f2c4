/*
 * Shows and hides the car's effect objects and swaps between its normal and special models.
 * Turning the shield or magnet off also clears that flag on GameUIManager.
 */
using UnityEngine;

namespace CysaNo
{
    public class CarController : MonoBehaviour
    {
        [SerializeField] private GameObject shieldEffect, magnetEffect, normalModel, specialVehicleModel;

        public void ShieldActive()
        {
            shieldEffect.SetActive(true);
        }

        public void MagnetActive()
        {
            magnetEffect.SetActive(true);
        }

        public void SpecialVehicleActive()
        {
            normalModel.SetActive(false);
            specialVehicleModel.SetActive(true);
        }

        public void DeactivateShieldMagnet(string _value)
        {
            // Only "Shield" and "Magnet" do anything, and any other value is ignored.
            if (_value == "Shield")
            {
                shieldEffect.SetActive(false);
                GameUIManager.instance.ShieldActive = false;
            }
            else if (_value == "Magnet")
            {
                magnetEffect.SetActive(false);
                GameUIManager.instance.MagnetActive = false;
            }
        }

        public void BackToNormal()
        {
            specialVehicleModel.SetActive(false);
            normalModel.SetActive(true);
        }
    }
}
