// Stand-in for DOTween: PlayScene names DG.Tweening and uses none of its types.
namespace DG.Tweening
{
}
