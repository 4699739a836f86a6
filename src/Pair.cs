//A cell of the play zone: column x, row y
public class Pair {
	public int x, y;

	public Pair(int x, int y){
		this.x=x;
		this.y=y;
	}
}
