/*
 * Declares the callback signature for a deleted element, passing the MeterPointCtrl, the Meter and
 * the AnElement.
 */
using MiraVik.Configuration;

namespace G5Config.Controls.MeterPoints
{
    public delegate void MeterElementDeletedHandler(MeterPointCtrl ctrl, 
                                                    Meter mp, 
                                                    AnElement el);
}
