/*
 * Declares a callback signature that takes a machine name and a Boolean state.
 */
using System;
using TalneRo.Culture;
using TalneRo.BizModel;
namespace TalneRo.Machine.Base
{
    public delegate void OnlineChangedHandle(String machineName, Boolean state);

}
