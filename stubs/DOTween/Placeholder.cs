// placeholder, replaced by the DOTween stand-in
