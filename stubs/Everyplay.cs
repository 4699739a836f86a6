// Stand-in for the Everyplay SDK (video recording and sharing service): EveryplaySettings as a type only.
public class EveryplaySettings {}
