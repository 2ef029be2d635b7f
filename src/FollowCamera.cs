using UnityEngine;
using XXEngine;

namespace MiniGames.DDHole
{
    /// <summary>
    /// The play camera: follows a role from its default offset and holds the win effect.
    /// </summary>
    public class FollowCamera : MonoBehaviour
    {
        public GameObject TxObj;
        private Transform _defaultParent;
        private Vector3 _defaultPosition;
        private Vector3 _defaultAngles;

        private void Awake()
        {
            _defaultParent = transform.parent;
            _defaultPosition = transform.localPosition;
            _defaultAngles = transform.localEulerAngles;
            TxObj = UnityExtend.GetChildByName(gameObject, "TX_Win");
            TxObj.SetActive(false);
        }

        public void SetParent(Transform target)
        {
            transform.SetParent(target);
            transform.localPosition = _defaultPosition;
        }

        /// <summary>
        /// Stops following and stays where it is.
        /// </summary>
        public void ResetParent()
        {
            Vector3 position = transform.position;
            transform.SetParent(_defaultParent);
            transform.position = position;
        }

        public void DefaultSetting()
        {
            SetParent(_defaultParent);
            transform.localEulerAngles = _defaultAngles;
        }
    }
}
