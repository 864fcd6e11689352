// the mount a character rides: its model sits under the mount's object
public class Obj_Mount : ComponentBase
{
}
