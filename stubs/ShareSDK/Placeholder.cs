// placeholder, replaced by the ShareSDK stand-in
