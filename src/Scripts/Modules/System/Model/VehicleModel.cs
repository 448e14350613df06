/*
 * Holds one vehicle's id and config def, plus observable level, in-use, progress and ownership
 * values.
 */
using Gamelogic.Extensions;

public class VehicleModel
{
    public int id;
    public ObservedValue<int> lv;
    public ObservedValue<bool> isUsing;//是否正在使用骑乘
    public ObservedValue<float> progress;//熟练度
    public ObservedValue<bool> isHave;//是否已经拥有此骑乘
    public VehicleDef vehicleDef;
}
