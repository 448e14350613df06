// placeholder, replaced by the LitJson stand-in
