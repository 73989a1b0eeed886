using UnityEngine;

/// <summary>
/// A ship that fires at a cell: the launcher hands it the target, its shells report back as they
/// land, and placement tells it when it stands vertical.
/// </summary>
public interface IDisparar
{
    void Disparar(GameObject objetivo);
    void BalaDestruida();
    void SetVertical();
}
