/*
 * Lists three calibration wizard kinds, numbered explicitly from 0 to 2.
 */
namespace TalneRo.InsideModule.CalibrationV2
{
    public enum CalibrationWizardType
    {
        /// <summary>
        /// Being zero, this is what an unassigned field of this type holds.
        /// </summary>
        Default = 0,
        Asset = 1,
        AsLeft = 2
    }
}
