/// <summary>
/// Weapon subclass; its empty constructor keeps the unarmed defaults that the base constructor
/// sets.
/// </summary>
public class Katana: Weapon
 {

  public Katana()
    { 
    
	}
}
