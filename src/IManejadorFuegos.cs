/// <summary>
/// Fires and sinking of one ship model.
/// </summary>
public interface IManejadorFuegos
{
    void PrenderFuego(int numeroFuego);
    void Explosion();
}
