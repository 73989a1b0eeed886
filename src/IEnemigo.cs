/// <summary>
/// The computer's side of a match, as the GameManager drives it.
/// </summary>
public interface IEnemigo
{
    void MiTurno();
    void SetCeldaConFuego(Celda celda);
    void VaciarStack();
}
