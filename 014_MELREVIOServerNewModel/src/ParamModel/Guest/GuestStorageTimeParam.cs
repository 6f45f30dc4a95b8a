/*
 * Adds no members to BaseParamModel, and repeats Serializable because it isn't inherited.
 */
using System;
using MELREVIO.Server.NewModel.ParamModel.Base;

namespace MELREVIO.Server.NewModel.ParamModel.Guest
{
  [Serializable]
  public  class GuestStorageTimeParam:BaseParamModel
    {
    }
}
