/// <summary>
/// Anything that a bullet, missile, trap or enemy can hurt: players, ships, enemies and hazards.
/// </summary>
public interface IDamageable
{
    int Health { get; set; }

    void Damage();
}
