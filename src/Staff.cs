/// <summary>
/// Holds one staff member's name, salary, hire day, role and boost flag.
/// </summary>
public class Staff {

	public string Name;
	public int salary;
	public int hiredDay;
	public StaffType type;
	public int number;
	
	public bool boosted;
	
}

public enum StaffType { edit, design, admin, sales, plan }
