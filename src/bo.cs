/****************** Set by Detection2 while the passenger walks from the parked vehicle ******************/
public class bo {
    public static bool personWalk;
}
