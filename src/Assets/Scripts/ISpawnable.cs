/// <summary>
/// Contract that ObjectPooler invokes on a pooled object each time it hands that object out.
/// </summary>
public interface ISpawnable
{
    void OnSpawnedObject();
}
